// Remplaçant de SQL Server (pas le vrai moteur) pour les machines sans SQL Server :
// écoute sur 127.0.0.1:<port> et garde chaque base comme un fichier SQLite de <dossier>.
// Usage : SqlServer <port> <dossier>
using System.Net;
using System.Net.Sockets;

namespace Belnotix.Stubs.SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage : SqlServer <port> <dossier des bases>");
                return 2;
            }
            Directory.CreateDirectory(args[1]);
            Moteur.CreerMaster(args[1]);
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, port);
            ecoute.Start();
            Console.WriteLine("SqlServer (remplaçant) à l'écoute sur 127.0.0.1:{0}, bases dans {1}", port, Path.GetFullPath(args[1]));
            while (true)
            {
                TcpClient client = ecoute.AcceptTcpClient();
                new Thread(() => new Session(client, args[1]).Servir()) { IsBackground = true }.Start();
            }
        }
    }
}
