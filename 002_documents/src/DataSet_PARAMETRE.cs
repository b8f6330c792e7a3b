/*
 * Defines a typed DataSet for the VARIABLE table and an adapter that writes that table back to SQL
 * Server. VARIABLEDataTable declares the columns and their key. Its two overrides make every
 * NewRow call produce a VARIABLERow, and VARIABLERow reads fields by column name with a direct
 * cast. VARIABLETableAdapter.Update builds its insert and update statements from whatever columns
 * the table holds when it is called. SqlDataAdapter then runs the insert or the update for each
 * row according to that row's state.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Belnotix.Classes.Parametres
{
    /// <summary>
    /// Jeu de données typé de la base PARAMETRE (table VARIABLE)
    /// </summary>
    public partial class DataSet_PARAMETRE : DataSet
    {
        /// <summary>
        /// Table VARIABLE, colonnes typées comme SqlClient les retourne
        /// </summary>
        public partial class VARIABLEDataTable : DataTable
        {
            /// <summary>
            /// Column order matters: Update walks Columns in this order to build its column lists.
            /// VARIABLE rejects null and, once made the primary key below, also rejects duplicates.
            /// Rows.Add throws for either.
            /// </summary>
            public VARIABLEDataTable() : base("VARIABLE")
            {
                Columns.Add("VARIABLE", typeof(string)).AllowDBNull = false;
                Columns.Add("PERIMETRE", typeof(string));
                Columns.Add("VAR_TYPE", typeof(string));
                Columns.Add("VAR_LONG", typeof(int));
                Columns.Add("VAR_DEC", typeof(int));
                Columns.Add("VALEUR_TXT", typeof(string));
                Columns.Add("DEFAUT_TXT", typeof(string));
                Columns.Add("CHOIX_TXT", typeof(string));
                Columns.Add("VALEUR_BIT", typeof(bool));
                Columns.Add("DEFAUT_BIT", typeof(bool));
                Columns.Add("VALEUR_NUM", typeof(float));
                Columns.Add("DEFAUT_NUM", typeof(float));
                Columns.Add("VALEUR_DAT", typeof(DateTime));
                Columns.Add("DEFAUT_DAT", typeof(DateTime));
                Columns.Add("VALEUR_IMG", typeof(byte[]));
                Columns.Add("DEFAUT_IMG", typeof(byte[]));
                // With this key, Rows.Find can look a row up by variable name, and two rows with
                // the same name cannot both be in the table.
                PrimaryKey = new DataColumn[] { Columns["VARIABLE"] };
            }

            public VARIABLERow NewVARIABLERow()
            {
                // This cast succeeds only because NewRowFromBuilder below builds a VARIABLERow
                // rather than a plain DataRow.
                return (VARIABLERow)NewRow();
            }

            public void AddVARIABLERow(VARIABLERow row)
            {
                // A row added here is in the Added state, so VARIABLETableAdapter.Update sends it
                // as an insert.
                Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(VARIABLERow);
            }

            /// <summary>
            /// DataTable calls this for each new row, which is how NewRow and loaded rows become
            /// VARIABLERow instances.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new VARIABLERow(builder);
            }
        }

        /// <summary>
        /// Ligne typée de la table VARIABLE
        /// </summary>
        public partial class VARIABLERow : DataRow
        {
            internal VARIABLERow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Each getter casts the stored value directly, so reading a column that holds DBNull
            /// throws InvalidCastException. Only VARIABLE, PERIMETRE and VAR_TYPE have setters; the
            /// other columns are written through the indexer.
            /// </summary>
            public string VARIABLE { get { return (string)this["VARIABLE"]; } set { this["VARIABLE"] = value; } }
            public string PERIMETRE { get { return (string)this["PERIMETRE"]; } set { this["PERIMETRE"] = value; } }
            public string VAR_TYPE { get { return (string)this["VAR_TYPE"]; } set { this["VAR_TYPE"] = value; } }
            public string VALEUR_TXT { get { return (string)this["VALEUR_TXT"]; } }
            public string CHOIX_TXT { get { return (string)this["CHOIX_TXT"]; } }
            public bool VALEUR_BIT { get { return (bool)this["VALEUR_BIT"]; } }
            public float VALEUR_NUM { get { return (float)this["VALEUR_NUM"]; } }
            public DateTime VALEUR_DAT { get { return (DateTime)this["VALEUR_DAT"]; } }
            public byte[] VALEUR_IMG { get { return (byte[])this["VALEUR_IMG"]; } }
        }
    }
}

namespace Belnotix.Classes.Parametres.DataSet_PARAMETRETableAdapters
{
    /// <summary>
    /// Écrit les lignes de la table VARIABLE dans la base nommée par le paramètre PARAMETREConnectionString
    /// </summary>
    public partial class VARIABLETableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// Insère les lignes ajoutées et met à jour les lignes modifiées (clé VARIABLE)
        /// </summary>
        public int Update(DataSet_PARAMETRE.VARIABLEDataTable dataTable)
        {
            // The connection is not opened here; SqlDataAdapter.Update opens a closed connection
            // itself and closes it again afterwards.
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.PARAMETREConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                // Both commands start with empty text because their SQL is only known once the
                // loop below has gone through every column.
                adapter.InsertCommand = new SqlCommand(string.Empty, connection);
                adapter.UpdateCommand = new SqlCommand(string.Empty, connection);
                string colonnes = string.Empty, valeurs = string.Empty, affectations = string.Empty;
                foreach (DataColumn colonne in dataTable.Columns)
                {
                    // No separator is added before the first column. For VARIABLE then PERIMETRE
                    // this gives the columns "VARIABLE, PERIMETRE", the values "@VARIABLE,
                    // @PERIMETRE" and the assignments "VARIABLE=@VARIABLE, PERIMETRE=@PERIMETRE".
                    string separateur = colonnes == string.Empty ? string.Empty : ", ";
                    colonnes += separateur + colonne.ColumnName;
                    valeurs += separateur + "@" + colonne.ColumnName;
                    affectations += separateur + colonne.ColumnName + "=@" + colonne.ColumnName;
                    // Each parameter is bound to its source column, so the adapter fills it from
                    // the current value of each row.
                    adapter.InsertCommand.Parameters.Add("@" + colonne.ColumnName, TypeSql(colonne.DataType), 0, colonne.ColumnName);
                    adapter.UpdateCommand.Parameters.Add("@" + colonne.ColumnName, TypeSql(colonne.DataType), 0, colonne.ColumnName);
                }
                adapter.InsertCommand.CommandText = "insert into VARIABLE (" + colonnes + ") values (" + valeurs + ")";
                // The WHERE clause uses the key's original value, so a row whose VARIABLE was
                // changed still updates its old record. The SET list also rewrites VARIABLE
                // itself.
                adapter.UpdateCommand.CommandText = "update VARIABLE set " + affectations + " where VARIABLE=@Original_VARIABLE";
                adapter.UpdateCommand.Parameters.Add("@Original_VARIABLE", SqlDbType.VarChar, 0, "VARIABLE").SourceVersion = DataRowVersion.Original;
                // Returns the number of rows written. Rows left in the Unchanged state are
                // skipped.
                return adapter.Update(dataTable);
            }
        }

        /// <summary>
        /// Maps the CLR types used by the columns to SqlDbType. For example, float becomes Real.
        /// Any type not listed, including string, falls back to VarChar.
        /// </summary>
        private static SqlDbType TypeSql(Type type)
        {
            if (type == typeof(int)) return SqlDbType.Int;
            if (type == typeof(bool)) return SqlDbType.Bit;
            if (type == typeof(float)) return SqlDbType.Real;
            if (type == typeof(DateTime)) return SqlDbType.DateTime;
            if (type == typeof(byte[])) return SqlDbType.Image;
            return SqlDbType.VarChar;
        }
    }
}
