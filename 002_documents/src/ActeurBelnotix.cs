/*
 * Maps rows of the ACTEUR_BELNOTIX table in the local Parametre database to objects holding a
 * person's civility, names, phone and mail details, network login and unit number. Each lookup
 * builds a parameterised SELECT whose WHERE clause holds only the filters passed as non-empty
 * strings. It then fills a DataTable through SqlDataAdapter and converts rows with
 * RowToActeurBelnotix, which also converts the rows picked in the SelectSalarie form by
 * SelectFromIHM. Select with an empty subsidiary code picks one row by subsidiary priority, and
 * SelectIdentiteReseau accepts either a DOMAIN\login string or its two parts.
 */
using System;

namespace Belnotix.Classes.Parametres
{
    public class ActeurBelnotix
    {
        /// <summary>
        /// Select compares this code against "S", "AN" and "I" to choose among several rows sharing
        /// the same NumeroOrdre.
        /// </summary>
        public string CodeFiliale { get; set; }
        public string NumeroOrdre { get; set; }

        public string OrgSa { get; set; }
        public string Civilite { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }

        /// <summary>
        /// Numéro de téléphone fixe de l'acteur
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// Numéro de téléphone mobile de l'acteur
        /// </summary>
        public string TelPortable { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Mail
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Domaine de connexion au réseau Belnotix (domaine)
        /// </summary>
        public string DomaineReseau { get; set; }

        /// <summary>
        /// Nom de connexion au réseau Belnotix
        /// </summary>
        public string NomReseau { get; set; }

        /// <summary>
        /// Numéro d'unité EDC
        /// </summary>
        public long? NumUnite { get; set; }

        /// <summary>
        /// Identité "réseau"
        /// </summary>
        public string IdentiteReseau
        {
            get
            {
                if (DomaineReseau != string.Empty)
                {
                    return string.Format("{0}\\{1}", DomaineReseau, NomReseau);
                }
                else
                {
                    return NomReseau;
                }
            }
        }

        /// <summary>
        /// Strings start empty rather than null so the comparisons with string.Empty and the
        /// ToString formats work on a fresh object, and RowToActeurBelnotix only overwrites fields
        /// whose column is not DBNull.
        /// </summary>
        public ActeurBelnotix()
        {
            CodeFiliale = string.Empty;
            NumeroOrdre = string.Empty;
            OrgSa = string.Empty;
            Civilite = string.Empty;
            Nom = string.Empty;
            Prenom = string.Empty;
            Tel = string.Empty;
            TelPortable = string.Empty;
            Fax = string.Empty;
            Email = string.Empty;
            DomaineReseau = string.Empty;
            NomReseau = string.Empty;
            NumUnite = null;
        }

        /// <summary>
        /// Returns null when no row matches. With a subsidiary code given, or when only one row
        /// comes back, it returns the first row in the order the query returned them.
        /// </summary>
        public static ActeurBelnotix Select(string numeroOrdre, string codeFiliale)
        {
            ActeurBelnotix OutValue = null;
            var actsoc = SelectActeurs(numeroOrdre, codeFiliale);
            if (actsoc.Count > 0)
            {
                OutValue = actsoc[0];
                // Recherche d'abord dans la filiale SA
                if (actsoc.Count > 1 & codeFiliale == string.Empty)
                {
                    ActeurBelnotix OAN_SA = null;
                    ActeurBelnotix OAN = null;
                    ActeurBelnotix OI = null;
                    foreach (ActeurBelnotix actsocI in actsoc)
                    {

                        if (actsocI.CodeFiliale == "S")
                        {
                            OAN_SA = actsocI;
                            // Stops at the first S row, since nothing can outrank it.
                            break;
                        }
                        else if (actsocI.CodeFiliale == "AN")
                        {
                            // There is no break here, so a later AN row replaces an earlier one;
                            // the same holds for I, so the last row of each code is kept.
                            OAN = actsocI;
                        }
                        else if (actsocI.CodeFiliale == "I")
                        {
                            OI = actsocI;
                        }
                    }
                    if (OAN_SA != null)
                    {
                        OutValue = OAN_SA;
                    }
                    else if (OAN != null)
                    {
                        OutValue = OAN;
                    }
                    else if (OI != null)
                    {
                        OutValue = OI;
                    }
                }
            }
            return OutValue;
        }

        public static System.Collections.Generic.List<ActeurBelnotix> Select(string numeroOrdre)
        {
            return SelectActeurs(numeroOrdre, string.Empty);
        }

        private static System.Collections.Generic.List<ActeurBelnotix> SelectActeurs(string numeroOrdre, string codeFiliale)
        {
            System.Collections.Generic.List<ActeurBelnotix> OutValue = new System.Collections.Generic.List<ActeurBelnotix>();

            System.Data.SqlClient.SqlCommand cmdSQL = new System.Data.SqlClient.SqlCommand();
            cmdSQL.Connection = new System.Data.SqlClient.SqlConnection(Constantes.DefautConnectionStringLocal);
            cmdSQL.CommandText = "select * from ACTEUR_BELNOTIX where ";
            if (numeroOrdre != string.Empty)
            {
                cmdSQL.CommandText += "NOORDRE=@NoOrdre";
                cmdSQL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NoOrdre", System.Data.SqlDbType.VarChar));
                cmdSQL.Parameters["@NoOrdre"].Value = numeroOrdre;
            }
            // " and " is only needed when both conditions are present; the non-short-circuit &
            // evaluates both plain comparisons, which changes nothing here.
            if (numeroOrdre != string.Empty & codeFiliale != string.Empty)
            {
                cmdSQL.CommandText += " and ";
            }
            if (codeFiliale != string.Empty)
            {
                cmdSQL.CommandText += "CODEFILIALE=@CodeFiliale";
                cmdSQL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CodeFiliale", System.Data.SqlDbType.VarChar));
                cmdSQL.Parameters["@CodeFiliale"].Value = codeFiliale;
            }

            System.Data.SqlClient.SqlDataAdapter SQLactsoc = new System.Data.SqlClient.SqlDataAdapter(cmdSQL);
            System.Data.DataTable datActsoc = new System.Data.DataTable();
            // Fill opens the new connection itself when it is closed and closes it again
            // afterwards, so no explicit Open is needed.
            SQLactsoc.Fill(datActsoc);

            foreach (System.Data.DataRow rowActsoc in datActsoc.Rows)
            {
                OutValue.Add(RowToActeurBelnotix(rowActsoc));
            }
            // Shrinks the list's capacity to its count before it is handed out.
            OutValue.TrimExcess();
            return OutValue;
        }

        /// <summary>
        /// The row must contain every column read below, or the DataRow indexer throws. Columns
        /// holding DBNull keep the constructor's defaults.
        /// </summary>
        private static ActeurBelnotix RowToActeurBelnotix(System.Data.DataRow rowActeur)
        {
            ActeurBelnotix OutValue = new ActeurBelnotix();

            if (rowActeur["CODEFILIALE"] != System.DBNull.Value)
            {
                OutValue.CodeFiliale = (string)rowActeur["CODEFILIALE"];
            }
            if (rowActeur["NOORDRE"] != System.DBNull.Value)
            {
                OutValue.NumeroOrdre = (string)rowActeur["NOORDRE"];
            }
            if (rowActeur["ORGSA"] != System.DBNull.Value)
            {
                OutValue.OrgSa = (string)rowActeur["ORGSA"];
            }
            if (rowActeur["CIVILITE"] != System.DBNull.Value)
            {
                OutValue.Civilite = (string)rowActeur["CIVILITE"];
            }
            if (rowActeur["NOM"] != System.DBNull.Value)
            {
                OutValue.Nom = (string)rowActeur["NOM"];
            }
            if (rowActeur["PRENOM"] != System.DBNull.Value)
            {
                OutValue.Prenom = (string)rowActeur["PRENOM"];
            }
            if (rowActeur["TEL"] != System.DBNull.Value)
            {
                OutValue.Tel = (string)rowActeur["TEL"];
            }
            if (rowActeur["TEL_PORTABLE"] != System.DBNull.Value)
            {
                OutValue.TelPortable = (string)rowActeur["TEL_PORTABLE"];
            }
            if (rowActeur["FAX"] != System.DBNull.Value)
            {
                OutValue.Fax = (string)rowActeur["FAX"];
            }
            if (rowActeur["EMAIL"] != System.DBNull.Value)
            {
                OutValue.Email = (string)rowActeur["EMAIL"];
            }
            if (rowActeur["DOMAINE"] != System.DBNull.Value)
            {
                OutValue.DomaineReseau = (string)rowActeur["DOMAINE"];
            }
            if (rowActeur["USERNAME"] != System.DBNull.Value)
            {
                OutValue.NomReseau = (string)rowActeur["USERNAME"];
            }
            if (rowActeur["NUMUNITE"] != System.DBNull.Value)
            {
                // The direct cast requires the column to come back as a 64-bit integer; any other
                // numeric type throws InvalidCastException.
                OutValue.NumUnite = (long)rowActeur["NUMUNITE"];
            }
            return OutValue;
        }

        public static ActeurBelnotix SelectIdentiteReseau(string identiteReseau)
        {
            string[] InValue = (identiteReseau.Contains("\\") ? identiteReseau : "\\" + identiteReseau).Split('\\');
            return SelectIdentiteReseau(InValue[0], InValue[1]);
        }

        /// <summary>
        /// Recherche de l'identité à partir de l'identité réseau.
        /// </summary>
        public static ActeurBelnotix SelectIdentiteReseau(string domaine, string nomReseau)
        {
            // Only the first matching row is converted; null is returned when nothing matches.
            ActeurBelnotix OutValue = null;

            System.Data.SqlClient.SqlCommand cmdSQL = new System.Data.SqlClient.SqlCommand();
            cmdSQL.Connection = new System.Data.SqlClient.SqlConnection(Constantes.DefautConnectionStringLocal);
            cmdSQL.CommandText = "select * from ACTEUR_BELNOTIX where ";
            // An empty domain drops the DOMAIN condition, so the search then matches on USERNAME
            // alone.
            if (domaine != string.Empty)
            {
                cmdSQL.CommandText += "DOMAINE=@Domaine";
                cmdSQL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Domaine", System.Data.SqlDbType.VarChar));
                cmdSQL.Parameters["@Domaine"].Value = domaine;
            }
            if (domaine != string.Empty & nomReseau != string.Empty)
            {
                cmdSQL.CommandText += " and ";
            }
            if (nomReseau != string.Empty)
            {
                cmdSQL.CommandText += "USERNAME=@UserName";
                cmdSQL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserName", System.Data.SqlDbType.VarChar));
                cmdSQL.Parameters["@UserName"].Value = nomReseau;
            }

            System.Data.SqlClient.SqlDataAdapter SQLactsoc = new System.Data.SqlClient.SqlDataAdapter(cmdSQL);
            System.Data.DataTable datActsoc = new System.Data.DataTable();
            SQLactsoc.Fill(datActsoc);
            if (datActsoc.Rows.Count > 0)
            {
                OutValue = RowToActeurBelnotix(datActsoc.Rows[0]);
            }
            return OutValue;
        }

        public override string ToString()
        {
            // Trim only removes outer spaces, e.g. an empty Prenom gives "Nom " which becomes
            // "Nom".
            return string.Format("{0} {1}", Nom, Prenom).Trim();
        }

        /// <summary>
        /// Transformation en texte civilisé
        /// </summary>
        /// <returns>String</returns>
        public string ToStringC()
        {
            // When the middle part is empty, the inner double space remains, e.g. "Mme  Prenom";
            // only the outer spaces are trimmed.
            return string.Format("{0} {1} {2}", Civilite, Nom, Prenom).Trim();
        }

        /// <summary>
        /// Transformation en texte inversé
        /// </summary>
        /// <returns>String</returns>
        public string ToStringInv()
        {
            return string.Format("{0} {1}", Prenom, Nom).Trim();
        }

        /// <summary>
        /// Transformation en texte inversé civilisé
        /// </summary>
        /// <returns>String</returns>
        public string ToStringInvC()
        {
            return string.Format("{0} {1} {2}", Civilite, Prenom, Nom).Trim();
        }

        /// <summary>
        /// Opens the form with the given filter and single or multiple selection mode. It converts
        /// each row in its Selection and returns an empty list when nothing is selected.
        /// </summary>
        public static System.Collections.Generic.List<ActeurBelnotix> SelectFromIHM(string filtre, bool multiSelect)
        {
            System.Collections.Generic.List<ActeurBelnotix> OutValue = new System.Collections.Generic.List<ActeurBelnotix>();
            using (SelectSalarie fiche = new SelectSalarie())
            {
                fiche.InitFiltre = filtre;
                fiche.InitMultiSelect = multiSelect;
                // Selection is read once ShowDialog returns, whatever the dialog result, and the
                // using block disposes the form afterwards.
                fiche.ShowDialog();
                foreach (System.Data.DataRow rowActeur in fiche.Selection)
                {
                    OutValue.Add(RowToActeurBelnotix(rowActeur));
                }
            }
            return OutValue;
        }
    }
}
