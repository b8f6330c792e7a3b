using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Belnotix.Classes.Parametres;
using Belnotix.Parametres.Exemple;

namespace Belnotix.Tests
{
    /// <summary>
    /// Remplaçant de SQL Server (stubs/SqlServer) démarré sur un port libre avec un dossier de données vide,
    /// chargé des données d'exemple (examples/Parametres/exemple.sql) ; les chaînes de connexion de la bibliothèque y pointent
    /// </summary>
    public class ServeurSql : IDisposable
    {
        readonly Process _processus;
        /// <summary>
        /// A fresh GUID folder per instance keeps parallel runs from sharing data files.
        /// </summary>
        readonly string _dossier = Path.Combine(Path.GetTempPath(), "belnotix-" + Guid.NewGuid().ToString("N"));
        public readonly string Adresse;

        public ServeurSql()
        {
            // Port 0 lets the OS choose a free port; the listener is stopped so the stub can bind
            // it.
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();
            // Takes the most recently written build of the stub, whichever configuration or
            // framework folder it is in.
            string remplacant = Directory.GetFiles(Path.Combine(Racine(), "stubs", "SqlServer", "bin"), "SqlServer.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            _processus = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} \"{2}\"", remplacant, port, _dossier))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the stub writes its first line, so nothing connects before then.
            _processus.StandardOutput.ReadLine();
            // "host,port" is the SqlClient form for an explicit TCP port.
            Adresse = "127.0.0.1," + port;
            // Must run before the sample data is created, or that data would go to whatever the
            // connection strings pointed at before.
            Activer();
            Program.CreerDonneesExemple();
        }

        static string Racine()
        {
            string dossier = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dossier, "Belnotix.sln"))) dossier = Path.GetDirectoryName(dossier.TrimEnd(Path.DirectorySeparatorChar));
            return dossier;
        }

        /// <summary>Les chaînes de connexion de la bibliothèque (Constantes) pointent vers ce serveur</summary>
        public void Activer()
        {
            Program.Pointer(Adresse);
        }

        /// <summary>Résultat d'une requête sur la base locale PARAMETRE</summary>
        public DataTable Lire(string sql)
        {
            DataTable table = new DataTable();
            new SqlDataAdapter(sql, Constantes.DefautConnectionStringLocal).Fill(table);
            return table;
        }

        /// <summary>Exécute un lot sur la base de données donnée</summary>
        public void Executer(string connectionString, string sql, params SqlParameter[] parametres)
        {
            using (SqlConnection cnx = new SqlConnection(connectionString))
            {
                cnx.Open();
                SqlCommand cmd = new SqlCommand(sql, cnx);
                cmd.Parameters.AddRange(parametres);
                cmd.ExecuteNonQuery();
            }
        }

        public virtual void Dispose()
        {
            // The process is stopped and awaited before its data folder is deleted, since its
            // files stay in use until it exits.
            _processus.Kill();
            _processus.WaitForExit();
            Directory.Delete(_dossier, true);
        }
    }
}
