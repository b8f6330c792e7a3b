/*
 * Reads and writes named settings in a VARIABLE table that holds one value column per kind of
 * data. Overloads for each type call LireVariable, which picks the value column from the runtime
 * type of the default value. It returns the first matching row's value, or the default when there
 * is none. Local reads look in the "L" scope first and then in "S" in the local database. Server
 * reads first get the server connection string from a local setting. Writes go through
 * EcrireVariable, which updates the first matching row or adds a new one. The getters at the end
 * wrap specific named settings.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data;
using Belnotix.Classes.Convertion;
using Belnotix.Classes.Parametres.DataSet_PARAMETRETableAdapters;
using System.Data.SqlClient;

namespace Belnotix.Classes.Parametres
{
    public class Variables
    {
        public object LireVariableEnLocal(string NomVariable, object VariableDefaut)
        {
            return LireVariable(true, Constantes.DefautConnectionStringLocal, NomVariable, VariableDefaut);
        }
        public long LireVariableEnLocal(string NomVariable, long VariableDefaut)
        {
            // The default is passed as a float so that the numeric column is used. The value is
            // then unboxed as float and rounded by Convert.ToInt64, so 2.6f becomes 3.
            float cValeurFloat = (float)LireVariable(true, Constantes.DefautConnectionStringLocal, NomVariable, (float)VariableDefaut);
            return Convert.ToInt64(cValeurFloat);
        }
        public string LireVariableEnLocal(string NomVariable, string VariableDefaut)
        {
            return (string)LireVariable(true, Constantes.DefautConnectionStringLocal, NomVariable, VariableDefaut);
        }
        public DateTime LireVariableEnLocal(string NomVariable, DateTime VariableDefaut)
        {
            return (DateTime)LireVariable(true, Constantes.DefautConnectionStringLocal, NomVariable, VariableDefaut);
        }
        public bool LireVariableEnLocal(string NomVariable, bool VariableDefaut)
        {
            return (bool)LireVariable(true, Constantes.DefautConnectionStringLocal, NomVariable, VariableDefaut);
        }
        public string[] LireVariableEnLocal(string NomVariable, string[] ParDefaut)
        {
            string[] cTableau = ParDefaut;
            // An empty stored string returns ParDefaut unchanged. Otherwise Split keeps empty
            // entries, so "a;;b" gives three elements.
            string cValeurString = LireVariableEnLocal(NomVariable, "");
            if (cValeurString.Length > 0)
            {
                cTableau = cValeurString.Split(';');
            }
            return cTableau;
        }
        public Image LireVariableImgEnLocal(string NomVariable)
        {
            // The empty byte array only selects the image column. Its contents are never read when
            // a stored value exists.
            object cValeur = new byte[0];
            ConvertImage cConvert = new ConvertImage();
            cValeur = LireVariableEnLocal(NomVariable, cValeur);
            Image cImage = cConvert.SqlBytesToImage((byte[])cValeur);
            return cImage;
        }

        public object LireVariableSurServeur(string NomVariable, object VariableDefaut)
        {
            // The server's connection string is itself a local setting, with a built-in default
            // when that setting is missing.
            string ConnectionString = LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);
            return LireVariable(false, ConnectionString, NomVariable, VariableDefaut);
        }
        public long LireVariableSurServeur(string NomVariable, long VariableDefaut)
        {
            string ConnectionString = LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);
            float cValeurFloat = (float)LireVariable(false, ConnectionString, NomVariable, (float)VariableDefaut);
            return Convert.ToInt64(cValeurFloat);
        }
        public string LireVariableSurServeur(string NomVariable, string VariableDefaut)
        {
            string ConnectionString = LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);
            return (string)LireVariable(false, ConnectionString, NomVariable, VariableDefaut);
        }
        public DateTime LireVariableSurServeur(string NomVariable, DateTime VariableDefaut)
        {
            string ConnectionString = LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);
            return (DateTime)LireVariable(false, ConnectionString, NomVariable, VariableDefaut);
        }
        public bool LireVariableSurServeur(string NomVariable, bool VariableDefaut)
        {
            string ConnectionString = LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);
            return (bool)LireVariable(false, ConnectionString, NomVariable, VariableDefaut);
        }
        public string[] LireVariableSurServeur(string NomVariable, string[] ParDefaut)
        {
            string[] cTableau = ParDefaut;
            string cValeurString = LireVariableSurServeur(NomVariable, "");
            if (cValeurString.Length > 0)
            {
                cTableau = cValeurString.Split(';');
            }
            return cTableau;
        }
        public Image LireVariableImgSurServeur(string NomVariable)
        {
            object cValeur = new byte[0];
            ConvertImage cConvert = new ConvertImage();
            cValeur = LireVariableSurServeur(NomVariable, cValeur);
            Image cImage = cConvert.SqlBytesToImage((byte[])cValeur);
            return cImage;
        }



        /// <summary>
        /// The value column comes from the default's type, so the default decides both what is
        /// returned on a miss and which column is read. Only the first row counts. A row whose
        /// column is null also returns the default.
        /// </summary>
        private object LireVariable(bool Local, string ConnectionString, string NomVariable, object VariableDefaut)
        {
            object cValeur = VariableDefaut;
            string cNomChamp = Valeur_To_NomChamp(VariableDefaut);
            DataSet_PARAMETRE.VARIABLEDataTable cTable = null;
            if(Local)
            {
                // A local read tries the "L" scope first and falls back to "S" rows in the same
                // local database. EcrireVariableServeurEnLocal writes those "S" rows.
                cTable = GetListeVariable(ConnectionString, NomVariable, "L");
                if(cTable.Rows.Count == 0)
                {
                    cTable = GetListeVariable(ConnectionString, NomVariable, "S");
                }
            }
            else
            {
                cTable = GetListeVariable(ConnectionString, NomVariable, "S");
            }

            if (cTable.Rows.Count > 0)
            {
                if(!cTable.Rows[0].IsNull(cNomChamp))
                {
                    cValeur = cTable.Rows[0][cNomChamp];
                }
            }

            return cValeur;
        }
        
        /// <summary>
        /// Each filter is added only when its argument is not "". "1=1" lets every added clause
        /// start with "and". Passing "" for both arguments returns the whole table.
        /// </summary>
        public DataSet_PARAMETRE.VARIABLEDataTable GetListeVariable(string ConnectionString, string NomVariable, string Perimetre)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.CommandText = "select * from VARIABLE Where 1=1";
            string sTmpWhere = "";
            if (NomVariable != "")
            {
                sTmpWhere += " and variable=@NomVariable";
                cmd.Parameters.Add(new SqlParameter("@NomVariable", SqlDbType.VarChar));
                cmd.Parameters["@NomVariable"].Value = NomVariable;
            }
            if (Perimetre != "")
            {
                sTmpWhere += " and perimetre=@Perimetre";
                cmd.Parameters.Add(new SqlParameter("@Perimetre", SqlDbType.VarChar));
                cmd.Parameters["@Perimetre"].Value = Perimetre;
            }
            cmd.CommandText += sTmpWhere;
            SqlDataAdapter cAdapt = new SqlDataAdapter(cmd);

            DataSet_PARAMETRE.VARIABLEDataTable cTable = new DataSet_PARAMETRE.VARIABLEDataTable();
            cAdapt.Fill(cTable);
            return cTable;
        }


        /// <summary>
        /// Writes go to the "L" scope through the three-argument EcrireVariable.
        /// </summary>
        public void EcrireVariableEnLocal(string NomVariable, object Valeur)
        {
            EcrireVariable(Constantes.DefautConnectionStringLocal, NomVariable, Valeur);
        }
        private void EcrireVariable(string ConnectionString, string NomVariable, object Valeur)
        {
            EcrireVariable(Constantes.DefautConnectionStringLocal, NomVariable, Valeur, "L");
        }

        /// <summary>
        /// Stores the value as an "S" row in the local database, where local reads find it when no
        /// "L" row exists.
        /// </summary>
        public void EcrireVariableServeurEnLocal(string NomVariable, object Valeur)
        {
            EcrireVariable(Constantes.DefautConnectionStringLocal, NomVariable, Valeur, "S");
        }



        /// <summary>
        /// When the name already exists in that scope, only the first row's value column for this
        /// type is changed. Otherwise a new row is added with the name, the scope and a type code.
        /// The adapter's Update then saves the insert or the change.
        /// </summary>
        private void EcrireVariable(string ConnectionString, string NomVariable, object Valeur, string Perimetre)
        {
            string cNomChamp = Valeur_To_NomChamp(Valeur);
            DataSet_PARAMETRE.VARIABLEDataTable cTable = GetListeVariable(ConnectionString, NomVariable, Perimetre);
            VARIABLETableAdapter cTableAdapter = new VARIABLETableAdapter();

            if (cTable.Rows.Count > 0)
            {
                cTable.Rows[0][cNomChamp] = Valeur;
            }
            else
            {
                DataSet_PARAMETRE.VARIABLERow cRow = cTable.NewVARIABLERow();
                cRow.VARIABLE = NomVariable;
                cRow.PERIMETRE = Perimetre;
                cRow.VAR_TYPE = Valeur_To_TypeChamp(Valeur);
                cRow[cNomChamp] = Valeur;
                cTable.AddVARIABLERow(cRow);
            }

            cTableAdapter.Update(cTable);
        }



        /// <summary>
        /// Maps a value's runtime type to its column: String gives VALEUR_TXT, DateTime gives
        /// VALEUR_DAT, Boolean gives VALEUR_BIT, Single, Int32 and Int64 give VALEUR_NUM, and
        /// Byte[] gives VALEUR_IMG. Every other type falls back to the text column.
        /// </summary>
        private string Valeur_To_NomChamp(object Valeur)
        {
            string cNomChamp = "VALEUR_";
            switch (Valeur.GetType().Name)
            {
                case "String":
                    cNomChamp += "TXT";
                    break;
                case "DateTime":
                    cNomChamp += "DAT";
                    break;
                case "Boolean":
                    cNomChamp += "BIT";
                    break;
                case "Single":
                    cNomChamp += "NUM";
                    break;
                case "Int32":
                    cNomChamp += "NUM";
                    break;
                case "Int64":
                    cNomChamp += "NUM";
                    break;
                case "Byte[]":
                    cNomChamp += "IMG";
                    break;
                default:
                    cNomChamp += "TXT";
                    break;
            }
            return cNomChamp;
        }
        /// <summary>
        /// Gives the VAR_TYPE code stored on new rows. It follows the column mapping, except that
        /// DateTime gives "DATE", not the "DAT" column suffix.
        /// </summary>
        private string Valeur_To_TypeChamp(object Valeur)
        {
            string cVarType = "";

            switch (Valeur.GetType().Name)
            {
                case "String":
                    cVarType += "TXT";
                    break;
                case "DateTime":
                    cVarType += "DATE";
                    break;
                case "Boolean":
                    cVarType += "BIT";
                    break;
                case "Single":
                    cVarType += "NUM";
                    break;
                case "Int32":
                    cVarType += "NUM";
                    break;
                case "Int64":
                    cVarType += "NUM";
                    break;
                case "Byte[]":
                    cVarType += "IMG";
                    break;
                default:
                    cVarType += "TXT";
                    break;
            }
            return cVarType;
        }









        public string GetCodeBaseServeur()
        {
            return LireVariableSurServeur(Constantes.VarName_CodeBaseServeur, "");
        }
        public int GetVersionBaseServeur()
        {
            // The long default picks the numeric overload, and its result is then narrowed to int.
            return (int)LireVariableSurServeur(Constantes.VarName_VersionBaseServeur, (long)0);
        }
        public int GetVersionBaseLocale()
        {
            return (int)LireVariableEnLocal(Constantes.VarName_VersionBaseLocal, (long)0);
        }
        /// <summary>
        /// Maps the codes "SA", "SI" and "SIS" to their footer settings. Any other code, including
        /// a differently cased one, gives "".
        /// </summary>
        public string GetBasDePage_BySociete(string Societe)
        {
            string retour;
            switch (Societe)
            {
                case "SA":
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SA, "");
                    break;
                case "SI":
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SInter, "");
                    break;
                case "SIS":
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SIS, "");
                    break;
                default:
                    retour = "";
                    break;
            }
            return retour;
        }
        /// <summary>
        /// The same footers keyed by society number, which BasDePage uses. Numbers not listed give
        /// "".
        /// </summary>
        public string GetBasDePage_BySociete(long Societe)
        {
            string retour = "";
            switch (Societe)
            {
                case 3:
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SInter, "");
                    break;
                case 511:
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SIS, "");
                    break;
                case 651:
                    retour = LireVariableEnLocal(Constantes.VarName_BaseDePage_SA, "");
                    break;
                default:
                    retour = "";
                    break;
            }
            return retour;
        }
        /// <summary>
        /// Passes the lookup on to Parametre.GetBasDePage_ByNumUnite.
        /// </summary>
        public string GetBasDePage_ByNumUnite(long NumUnite)
        {
            Parametre cParametre = new Parametre();
            return cParametre.GetBasDePage_ByNumUnite(NumUnite);
        }
    }
}
