/*
 * Holds one production unit and loads it from the unit table, joined to its manager's name.
 * Select(List) builds a query with one parameter per requested number and maps each row through
 * RowToUniteProduction. SelectFromIHM sends rows picked in the SelectAgence dialog through the
 * same mapping. The formatting methods build display strings from the address fields. BasDePage is
 * filled from the row when the row has it, and is otherwise looked up on first read through
 * Variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace Belnotix.Classes.Parametres
{
    public class UniteProduction
    {
        /// <summary>
        /// Backing field for BasDePage. RowToUniteProduction sets it directly, so a footer stored
        /// on the row stops any later lookup.
        /// </summary>
        private string _BasDePage;

        public long NumUnite { get; set; }
        public string OrgSaIris { get; set; }
        public string OrgSa { get; set; }
        public string Libelle { get; set; }
        public string Adr1 { get; set; }
        public string Adr2 { get; set; }
        public string Adr3 { get; set; }
        public string Adr4 { get; set; }
        public string CodePostal { get; set; }
        public string VilleCedex { get; set; }
        public string Commune { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public bool Valide { get; set; }
        public string CodeCofrac { get; set; }
        public long? NumRegion { get; set; }
        public string Region { get; set; }
        public long? NumSociete { get; set; }
        public string Societe { get; set; }
        public string CodeFiliale { get; set; }
        public string Filiale { get; set; }
        public string BasDePage
        {
            get
            {
                // The lookup runs only while the footer is empty. A society number with no mapped
                // footer gives "" back, so every later read queries again. Example: NumSociete 511
                // reads the SIS footer variable.
                if (_BasDePage == string.Empty)
                {
                    if (NumSociete != null)
                    {
                        Variables cVariable = new Variables();
                        _BasDePage = cVariable.GetBasDePage_BySociete(NumSociete.Value);
                    }
                }
                return _BasDePage;
            }
        }
        public long? NumUniteMere { get; set; }
        public string NumeroOrdreResponsable { get; set; }
        public string NomResponsable { get; set; }

        /// <summary>
        /// Every string starts as empty rather than null, because the formatting methods and
        /// BasDePage compare against string.Empty.
        /// </summary>
        public UniteProduction()
        {
            OrgSaIris = string.Empty;
            OrgSa = string.Empty;
            Libelle = string.Empty;
            Adr1 = string.Empty;
            Adr2 = string.Empty;
            Adr3 = string.Empty;
            Adr4 = string.Empty;
            CodePostal = string.Empty;
            VilleCedex = string.Empty;
            Commune = string.Empty;
            Tel = string.Empty;
            Fax = string.Empty;
            Email = string.Empty;
            Valide = true;
            CodeCofrac = string.Empty;
            NumRegion = null;
            Region = string.Empty;
            NumSociete = null;
            Societe = string.Empty;
            CodeFiliale = string.Empty;
            Filiale = string.Empty;
            _BasDePage = string.Empty;
            NumUniteMere = null;
            NumeroOrdreResponsable = string.Empty;
            NomResponsable = string.Empty;
        }

        public override string ToString()
        {
            return Libelle;
        }

        public string ToStringSbLib()
        {
            // Trim drops the separating space when either part is empty, for example OrgSaIris ""
            // and Libelle "Lab" give "Lab".
            return string.Format("{0} {1}", OrgSaIris, Libelle).Trim();
        }

        public string ToAdresseFormat()
        {
            string sAdresse = string.Empty;
            string sVilleCP = string.Empty;

            // The first line is skipped when it repeats the society name, either exactly or with "
            // SA" added: Adr1 "Labo" with Societe "Labo SA" is left out.
            if (Adr1 != string.Empty && Adr1 != Societe && Adr1 + " SA" != Societe)
            {
                sAdresse += Adr1 + Environment.NewLine;
            }
            if (Adr2 != string.Empty)
            {
                sAdresse += Adr2 + Environment.NewLine;
            }
            if (Adr3 != string.Empty)
            {
                sAdresse += Adr3 + Environment.NewLine;
            }
            if (Adr4 != string.Empty)
            {
                sAdresse += Adr4 + Environment.NewLine;
            }
            // Trim makes an empty postal code and an empty city give "", so no blank line is added
            // for them.
            sVilleCP = string.Format("{0} {1}", CodePostal, VilleCedex).Trim();
            if (sVilleCP != string.Empty)
            {
                sAdresse += sVilleCP + Environment.NewLine;
            }
            // Each pass replaces doubled line breaks, and the loop repeats until none are left.
            // This removes blank lines that come from field values which themselves end in a line
            // break. When every field is empty the result is "". Otherwise it ends with a line
            // break.
            do
            {
                sAdresse = sAdresse.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            } while (sAdresse.Contains(Environment.NewLine + Environment.NewLine));

            return sAdresse;
        }
        public string ToAdresseFormatWithTelFax()
        {
            string sAdresse = ToAdresseFormat();

            if (Tel != string.Empty)
            {
                // ToAdresseFormat already ends with a line break, so this extra break leaves an
                // empty line between the address and the phone line.
                sAdresse = sAdresse + string.Format("{0}Tél : {1}", Environment.NewLine, Tel);
            }
            if (Fax != string.Empty)
            {
                sAdresse = sAdresse + string.Format("{0}Fax : {1}", Environment.NewLine, Fax);
            }
            return sAdresse;
        }

        /// <summary>
        /// Returns null when no valid unit has this number. The one-element list makes sure the IN
        /// clause is always added.
        /// </summary>
        public static UniteProduction Select(long numUnite)
        {
            UniteProduction uniteProduction = null;
            List<long> numUnites = new List<long> { numUnite };
            
            List<UniteProduction> uniteProductions = Select(numUnites);
            if (uniteProductions.Count > 0)
            {
                uniteProduction = uniteProductions[0];
            }

            return uniteProduction;
        }

        public static List<UniteProduction> Select(List<long> numUnites)
        {
            List<UniteProduction> uniteProductions = new List<UniteProduction>();

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new System.Data.SqlClient.SqlConnection(Constantes.DefautConnectionStringLocal);
            cmd.CommandText = @"select u.*,ltrim(rtrim(a.nom+' '+a.prenom)) as NOMRESP from UNITE_PROD u left join ACTEUR_BELNOTIX a on a.codefiliale=u.codefiliale and a.noordre=u.noresp where u.F_VALIDE=1 and u.NUMSOCIETE in (3,511,651)";
            // An empty list adds no IN clause, so every unit passing the base conditions is
            // returned. Example: [10, 20] adds " and u.NUMUNITE in (@NumUnite0,@NumUnite1)", with
            // each value bound as BigInt.
            if (numUnites.Count > 0)
            {
                cmd.CommandText = cmd.CommandText + " and u.NUMUNITE in (";
                for (int i = 0; i < numUnites.Count; i++)
                {
                    string parametre = "@NumUnite" + i.ToString();
                    if (i > 0)
                    {
                        cmd.CommandText = cmd.CommandText + ",";
                    }
                    cmd.CommandText = cmd.CommandText + parametre;
                    cmd.Parameters.Add(new SqlParameter(parametre, SqlDbType.BigInt));
                    cmd.Parameters[parametre].Value = numUnites[i];
                }
                cmd.CommandText = cmd.CommandText + ")";
            }

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself when it is closed.
            da.Fill(dt);
            foreach (DataRow row in dt.Rows)
            {
                uniteProductions.Add(RowToUniteProduction(row));
            }

            return uniteProductions;
        }

        /// <summary>
        /// A DBNull column keeps the constructor default. The direct casts need the database types
        /// to match exactly: bigint for the long fields and bit for F_VALIDE. The row must contain
        /// every column read here, which holds both for Select's query and for rows from the
        /// SelectAgence dialog.
        /// </summary>
        private static UniteProduction RowToUniteProduction(DataRow rowUnite)
        {
            UniteProduction uniteProduction = new UniteProduction();
            if (rowUnite["NUMUNITE"] != DBNull.Value){uniteProduction.NumUnite = (long)rowUnite["NUMUNITE"];}
            if (rowUnite["ORGSA_IRIS"] != DBNull.Value){uniteProduction.OrgSaIris = (string)rowUnite["ORGSA_IRIS"];}
            if (rowUnite["ORGSA"] != DBNull.Value){uniteProduction.OrgSa = (string)rowUnite["ORGSA"];}
            if (rowUnite["LIBELLE"] != DBNull.Value){uniteProduction.Libelle = (string)rowUnite["LIBELLE"];}
            if (rowUnite["ADR1"] != DBNull.Value){uniteProduction.Adr1 = (string)rowUnite["ADR1"];}
            if (rowUnite["ADR2"] != DBNull.Value){uniteProduction.Adr2 = (string)rowUnite["ADR2"];}
            if (rowUnite["ADR3"] != DBNull.Value){uniteProduction.Adr3 = (string)rowUnite["ADR3"];}
            if (rowUnite["ADR4"] != DBNull.Value){uniteProduction.Adr4 = (string)rowUnite["ADR4"];}
            if (rowUnite["CP"] != DBNull.Value){uniteProduction.CodePostal = (string)rowUnite["CP"];}
            if (rowUnite["VILLE_CEDEX"] != DBNull.Value){uniteProduction.VilleCedex = (string)rowUnite["VILLE_CEDEX"];}
            if (rowUnite["COMMUNE"] != DBNull.Value){uniteProduction.Commune = (string)rowUnite["COMMUNE"];}
            if (rowUnite["TEL"] != DBNull.Value){uniteProduction.Tel = (string)rowUnite["TEL"];}
            if (rowUnite["FAX"] != DBNull.Value){uniteProduction.Fax = (string)rowUnite["FAX"];}
            if (rowUnite["EMAIL"] != DBNull.Value){uniteProduction.Email = (string)rowUnite["EMAIL"];}
            if (rowUnite["F_VALIDE"] != DBNull.Value){uniteProduction.Valide = (bool)rowUnite["F_VALIDE"];}
            if (rowUnite["CODECOFRAC"] != DBNull.Value){uniteProduction.CodeCofrac = (string)rowUnite["CODECOFRAC"];}
            if (rowUnite["NUMREGION"] != DBNull.Value) { uniteProduction.NumRegion = (long)rowUnite["NUMREGION"]; }
            if (rowUnite["LIB_REGION"] != DBNull.Value){uniteProduction.Region = (string)rowUnite["LIB_REGION"];}
            if (rowUnite["NUMSOCIETE"] != DBNull.Value) { uniteProduction.NumSociete = (long)rowUnite["NUMSOCIETE"]; }
            if (rowUnite["LIB_SOCIETE"] != DBNull.Value){uniteProduction.Societe = (string)rowUnite["LIB_SOCIETE"];}
            if (rowUnite["CODEFILIALE"] != DBNull.Value) { uniteProduction.CodeFiliale = (string)rowUnite["CODEFILIALE"]; }
            if (rowUnite["LIB_FILIALE"] != DBNull.Value) { uniteProduction.Filiale = (string)rowUnite["LIB_FILIALE"]; }
            if (rowUnite["NUMUNITE_MERE"] != DBNull.Value) { uniteProduction.NumUniteMere = (long)rowUnite["NUMUNITE_MERE"]; }
            if (rowUnite["LIB_BASPAGE"] != DBNull.Value) { uniteProduction._BasDePage = (string)rowUnite["LIB_BASPAGE"]; }
            if (rowUnite["NORESP"] != DBNull.Value) { uniteProduction.NumeroOrdreResponsable = (string)rowUnite["NORESP"]; }
            if (rowUnite["NOMRESP"] != DBNull.Value) { uniteProduction.NomResponsable = (string)rowUnite["NOMRESP"]; }

            return uniteProduction;
        }

        /// <summary>
        /// The dialog's Selection is read after ShowDialog returns and before the using block
        /// disposes the form. An empty selection returns an empty list.
        /// </summary>
        public static List<UniteProduction> SelectFromIHM(string filtre, bool multiSelect)
        {
            List<UniteProduction> uniteProductions = new List<UniteProduction>();
            using (SelectAgence cForm = new SelectAgence())
            {
                cForm.InitFiltre = filtre;
                cForm.InitMultiSelect = multiSelect;
                cForm.ShowDialog();

                foreach (DataRow row in cForm.Selection)
                {
                    uniteProductions.Add(RowToUniteProduction(row));
                }
            }
            return uniteProductions;
        }
    }
}
