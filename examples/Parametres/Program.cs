using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Belnotix.Classes.Parametres;

namespace Belnotix.Parametres.Exemple
{
    /// <summary>
    /// Exemple de la bibliothèque Belnotix.Classes.Parametres : installe la base locale depuis une base serveur d'exemple,
    /// puis affiche une unité de production et un acteur Belnotix
    /// </summary>
    public static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage : Belnotix.Parametres.Exemple <serveur SQL, ex. 127.0.0.1,14330> <numéro d'unité> <numéro d'ordre> [--dialogue]");
                return 2;
            }
            Pointer(args[0]);
            CreerDonneesExemple();

            new ImportExport().MiseAJourLocal();

            Parametre parametre = new Parametre();
            long numUnite = long.Parse(args[1]);
            Console.WriteLine("Unité {0} : {1}", numUnite, parametre.GetSbLibUnite_ByNumUnite(numUnite));
            Console.WriteLine(parametre.GetAdresseUnite_ByNumUnite(numUnite, true));
            Console.WriteLine("Acteur {0} : {1}", args[2], parametre.GetNomPrenomSalarie_ByNumOrdre(args[2]));
            if (Array.IndexOf(args, "--dialogue") >= 0)
            {
                foreach (DataRow unite in parametre.SelectAgence(string.Empty, true))
                    Console.WriteLine("Sélection : {0} {1}", unite["NUMUNITE"], unite["LIBELLE"]);
            }
            return 0;
        }

        /// <summary>
        /// Pointe les chaînes de connexion de la bibliothèque vers le serveur SQL donné (base locale PARAMETRE, base serveur PARAMETRE_SERVEUR)
        /// </summary>
        public static void Pointer(string serveur)
        {
            string identification = "User ID=belnotix;Password=belnotix";
            Constantes.MasterConnectionStringLocal = string.Format("Data Source={0};Initial Catalog=Master;{1}", serveur, identification);
            Constantes.DefautConnectionStringLocal = string.Format("Data Source={0};Initial Catalog={1};{2}", serveur, Constantes.DataBaseName, identification);
            Constantes.DefautConnectionStringServeur = string.Format("Data Source={0};Initial Catalog=PARAMETRE_SERVEUR;{1}", serveur, identification);
        }

        /// <summary>
        /// Crée la base serveur d'exemple et la ligne de réglage de la base locale (exemple.sql), si la base serveur n'existe pas encore
        /// </summary>
        public static void CreerDonneesExemple()
        {
            using (SqlConnection cnx = new SqlConnection(Constantes.MasterConnectionStringLocal))
            {
                cnx.Open();
                try
                {
                    new SqlCommand("use PARAMETRE_SERVEUR", cnx).ExecuteNonQuery();
                    return;
                }
                catch (SqlException)
                {
                }
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exemple.sql"))
                    .Replace("$(SERVEUR_CONNECTIONSTRING)", Constantes.DefautConnectionStringServeur.Replace("'", "''"));
                foreach (string lot in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    new SqlCommand(lot, cnx).ExecuteNonQuery();
            }
        }
    }
}
