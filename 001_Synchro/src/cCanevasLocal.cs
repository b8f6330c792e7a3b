/*
 * Builds the list of canevas to export or back up for one application from its local OLE DB
 * database. SelectExport picks a query from the export rule and maps each row through Charger. For
 * rule 3 with chrono checking, it then keeps only canevas whose chrono the remote chrono SOAP
 * service reports with STATUT_DOC of at least 3. SelectSauvegarde uses the backup query without
 * any chrono check. The remote query is sent wrapped in tags carrying a checksum made by
 * CoderSqlPourChrono.
 */
namespace Belnotix.Synchro
{
    using Belnotix.Synchro.Bibli;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class cCanevasLocal
    {
        public List<Canevas> SelectExport(Application application)
        {
            List<Canevas> Result = new List<Canevas>();
            int regle = Parametres.GetParamRegleExport(application.NomAppli);

            // A centralised application is always forced to rule 1, and the correction is saved so
            // later reads agree.
            if (regle != 1 && application.EditiqueCentralise) { regle = 1; Parametres.SetParamRegleExport(application.NomAppli, regle); }

            string requete = null;
            bool avecChrono = false;
            switch (regle)
            {
                // Covers rule 1 and any value other than 2 or 3.
                default: //1
                    requete = application.LocalR1_CanevasVerif;
                    break;
                case 2:
                    requete = application.LocalR2_ChronosPris;
                    break;
                case 3:
                    requete = application.LocalR3_RapportsPublies;
                    avecChrono = application.LocalR3_VerifierChrono;
                    break;
            }

            // No parameters are passed, since the queries come whole from the application
            // settings.
            DataTable dt = DAO.Instance.GetData(application.ConnexionLocale, requete, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    Result.Add(Charger(row, application.NomAppli, avecChrono));
                }
            }

            // The chrono check runs only for rule 3 with the flag set and a non-empty list;
            // otherwise every row is returned as read.
            if (avecChrono && Result.Count > 0)
            {
                Result = VerifierChrono(Result);
            }

            Result.TrimExcess();
            return Result;
        }

        public List<Canevas> SelectSauvegarde(Application application)
        {
            List<Canevas> Result = new List<Canevas>();
            // A blank backup query yields an empty list without touching the database.
            if (!string.IsNullOrWhiteSpace(application.LocalR4_Sauvegarde))
            {
                DataTable dt = DAO.Instance.GetData(application.ConnexionLocale, application.LocalR4_Sauvegarde, null);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        Result.Add(Charger(row, application.NomAppli, false));
                    }
                }
                Result.TrimExcess();
            }
            return Result;
        }

        private Canevas Charger(DataRow row, string nomAppli, bool avecChrono)
        {
            Canevas canevas = new Canevas();
            canevas.NomAppli = nomAppli;
            // NUMCANEVAS is read without checking that the column exists, so every query must
            // return it; the other columns are optional.
            if (row["NUMCANEVAS"] != DBNull.Value) { canevas.NumCanevas = (string)row["NUMCANEVAS"]; }
            if (row.Table.Columns.Contains("NUMDOSSIER") && row["NUMDOSSIER"] != DBNull.Value) { canevas.NumDossier = (string)row["NUMDOSSIER"]; }
            if (row.Table.Columns.Contains("NUMINTERV") && row["NUMINTERV"] != DBNull.Value) { canevas.NumIntervention = (string)row["NUMINTERV"]; }
            if (row.Table.Columns.Contains("DATEINTERV") && row["DATEINTERV"] != DBNull.Value) { canevas.Local_DateIntervention = (DateTime)row["DATEINTERV"]; }
            if (row.Table.Columns.Contains("VILLE") && row["VILLE"] != DBNull.Value) { canevas.Ville = (string)row["VILLE"]; }
            if (row.Table.Columns.Contains("DESCRIPTION") && row["DESCRIPTION"] != DBNull.Value) { canevas.Local_Description = (string)row["DESCRIPTION"]; }
            // NUMCHRONO is loaded only when a chrono check will follow.
            if (row.Table.Columns.Contains("NUMCHRONO") && avecChrono && row["NUMCHRONO"] != DBNull.Value) { canevas.Local_NumChrono = (string)row["NUMCHRONO"]; }
            return canevas;
        }

        private List<Canevas> VerifierChrono(List<Canevas> listeCanevas)
        {
            List<Canevas> Result = new List<Canevas>();

            // Quotes inside chrono numbers are doubled so each value stays within its literal,
            // blank chronos are left out and duplicates removed. Example: chronos A and B'C give
            // in ('A','B''C'), and with no chronos at all the list becomes in ('').
            string sql = string.Format("select NUMCHRONO from CHRONO where NUMCHRONO in ('{0}') and STATUT_DOC>=3",
                                            string.Join("','", listeCanevas.Where(c1 => !string.IsNullOrWhiteSpace(c1.Local_NumChrono))
                                                                            .Select(c2 => c2.Local_NumChrono.Replace("'", "''"))
                                                                            .Distinct()
                                                                            .ToArray()));
            sql = this.CoderSqlPourChrono(sql);

            string urlChrono = Classes.Configuration.LireParametre("urlStrings", "Chrono.Chrono", "urlString", "http://registre.example/Service.asmx");
            // The endpoint address read from configuration replaces the client's own before the
            // call.
            WS_Chrono.ChronoSoapClient clientWSChrono = new WS_Chrono.ChronoSoapClient();
            clientWSChrono.Endpoint.Address = new System.ServiceModel.EndpointAddress(urlChrono);
            // The result set is requested under the name LISTE_CHRONO, and the first table of the
            // returned DataSet is used.
            DataSet ds = clientWSChrono.RequeteChrono(sql, "LISTE_CHRONO");
            clientWSChrono.Close();

            List<string> listeChrono = new List<string>();
            // If the service returns no rows, the result stays empty, so every canevas is dropped.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    listeChrono.Add(ds.Tables[0].Rows[i]["NUMCHRONO"].ToString());
                }

                // A canevas with a blank chrono, or one not returned, counts as unconfirmed. This
                // list holds canevas numbers, so one unconfirmed entry excludes every entry with
                // that number.
                List<string> CanevasSansChrono = listeCanevas.Where(c1 => !listeChrono.Contains(c1.Local_NumChrono))
                                                                .Select(c1 => c1.NumCanevas)
                                                                .ToList();

                listeCanevas.ForEach(c =>
                    {
                        // Keeps the first confirmed entry per canevas number, in input order.
                        if (!CanevasSansChrono.Contains(c.NumCanevas) && Result.Where(r => r.NumCanevas.Equals(c.NumCanevas)).Count() == 0)
                        {
                            Result.Add(c);
                        }
                    });
            }

            return Result;
        }

        private string CoderSqlPourChrono(string sql)
        {
            int m = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                m = m ^ char.ConvertToUtf32(sql, i);
            }
            // The key is the length followed by the XOR of all code points. Example: sql ab has
            // length 2 and 97 XOR 98 = 3, giving key 23 and the text
            // <SQLCHRONO-23>ab<SQLCHRONO-23>.
            string cle = sql.Length.ToString() + m.ToString();
            return string.Format("<SQLCHRONO-{0}>{1}<SQLCHRONO-{0}>", cle, sql);
        }



    }
}
