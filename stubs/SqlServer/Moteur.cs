// Remplaçant de SQL Server (pas le vrai moteur) : exécute les lots T-SQL que le code Belnotix envoie
// en les réécrivant pour SQLite (Microsoft.Data.Sqlite). Seules les formes envoyées par le code sont réécrites :
// '+' entre chaînes, isnull, N'…', [crochets] et dbo., if [not] exists … begin … end else …, declare / set,
// sysobjects / syscolumns / sysindexes avec object_id et Col_Length, options de CREATE TABLE propres à SQL Server,
// create database / use, SET FMTONLY, sp_tablecollations_100 et insert bulk (SqlBulkCopy).
// Les noms et LIKE sont comparés sans tenir compte de la casse (colonnes texte en COLLATE NOCASE).
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Belnotix.Stubs.SqlServer
{
    /// <summary>Erreur renvoyée au client (jeton ERROR)</summary>
    public sealed class ErreurSql : Exception
    {
        public readonly int Numero;
        public readonly byte Classe;
        public ErreurSql(int numero, byte classe, string message) : base(message) { Numero = numero; Classe = classe; }
    }

    public sealed partial class Moteur : IDisposable
    {
        /// <summary>
        /// This field is static, so the batches of every session run one at a time under this lock,
        /// unlike SQL Server, which runs sessions concurrently.
        /// </summary>
        static readonly object Verrou = new object();
        const string FormatDate = "yyyy-MM-dd HH:mm:ss.fff";

        public readonly string Dossier;
        SqliteConnection _cnx;
        string _base;
        Dictionary<string, object> _variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        bool _fmtOnly;
        string _tableBulk;

        public Moteur(string dossier) { Dossier = dossier; }

        static string Chemin(string dossier, string nomBase) => Path.Combine(dossier, nomBase.ToLowerInvariant() + ".db");
        public static bool Existe(string dossier, string nomBase) => File.Exists(Chemin(dossier, nomBase));

        public static void CreerMaster(string dossier)
        {
            using (SqliteConnection cnx = new SqliteConnection("Data Source=" + Chemin(dossier, "master") + ";Pooling=False")) cnx.Open();
        }

        /// <summary>Ouvre la base : SQLite, avec les tables système que le code interroge</summary>
        public void Ouvrir(string nomBase)
        {
            _cnx?.Dispose();
            _cnx = new SqliteConnection("Data Source=" + Chemin(Dossier, nomBase) + ";Pooling=False");
            _cnx.Open();
            _cnx.CreateCollation("NOCASE", (x, y) => string.Compare(x, y, StringComparison.OrdinalIgnoreCase));
            _cnx.CreateFunction("upper", (string x) => x?.ToUpperInvariant());
            // In this stub LIKE knows only % and _, and brackets in a pattern match themselves,
            // unlike SQL Server, where [a-c] is a character class.
            _cnx.CreateFunction("like", (string motif, string x) => x == null || motif == null ? (bool?)null
                : Regex.IsMatch(x, "^" + Regex.Escape(motif).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline));
            _base = nomBase;
            using (SqliteCommand cmd = _cnx.CreateCommand())
            {
                // The principal tables stay empty, so a check for an existing login or user never
                // finds one. sysobjects reports tables as 'U' and views as 'V', and uses
                // lower-cased names as ids instead of numbers.
                cmd.CommandText = @"ATTACH DATABASE ':memory:' AS sys;
                    CREATE TABLE sys.server_principals (name TEXT COLLATE NOCASE);
                    CREATE TABLE sys.database_principals (name TEXT COLLATE NOCASE);
                    CREATE TEMP VIEW sysobjects AS SELECT lower(name) AS id, name COLLATE NOCASE AS name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type
                        FROM main.sqlite_master WHERE type IN ('table', 'view');
                    CREATE TEMP VIEW sysindexes AS SELECT lower(tbl_name) AS id, name COLLATE NOCASE AS name, 1 AS indid FROM main.sqlite_master WHERE type = 'index';
                    CREATE TEMP VIEW syscolumns AS SELECT lower(m.name) AS id, p.name COLLATE NOCASE AS name,
                        CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END AS length
                        FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table';";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Remise à zéro demandée par le client (connexion reprise du pool)</summary>
        public void Reinitialiser(string baseLogin)
        {
            _fmtOnly = false;
            // Only SET FMTONLY and the current database are restored here, whereas a reset on SQL
            // Server also drops temporary tables and restores the other SET options.
            if (!string.Equals(_base, baseLogin, StringComparison.OrdinalIgnoreCase)) Ouvrir(baseLogin);
        }

        public void Dispose() => _cnx?.Dispose();

        /// <summary>Exécute un lot ; les paramètres RPC sont les variables du lot</summary>
        public void Executer(string lot, IDictionary<string, object> parametres, Ecrivain sortie, byte jetonDone)
        {
            lock (Verrou)
            {
                _variables = new Dictionary<string, object>(parametres ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
                List<List<Jeton>> segments = Segmenter(Jetons(lot));
                for (int i = 0; i < segments.Count;) i = ExecuterBloc(segments, i, true, sortie, jetonDone);
            }
        }

        int ExecuterBloc(List<List<Jeton>> segments, int i, bool actif, Ecrivain sortie, byte jetonDone)
        {
            List<Jeton> s = segments[i];
            switch (s[0].Mot)
            {
                case "IF":
                    bool condition = actif && Convert.ToInt64(Evaluer("CASE WHEN " + Traduire(s.Skip(1).ToList(), false) + " THEN 1 ELSE 0 END")) == 1;
                    int suivant = ExecuterBloc(segments, i + 1, actif && condition, sortie, jetonDone);
                    if (suivant < segments.Count && segments[suivant][0].Mot == "ELSE")
                        suivant = ExecuterBloc(segments, suivant + 1, actif && !condition, sortie, jetonDone);
                    return suivant;
                case "BEGIN":
                    int j = i + 1;
                    while (j < segments.Count && segments[j][0].Mot != "END") j = ExecuterBloc(segments, j, actif, sortie, jetonDone);
                    return j + 1;
            }
            if (actif)
            {
                try { Instruction(s, sortie, jetonDone); }
                catch (SqliteException ex) { throw new ErreurSql(ex.SqliteErrorCode == 19 ? 2627 : 50000, 16, ex.Message); }
            }
            return i + 1;
        }

        void Instruction(List<Jeton> s, Ecrivain sortie, byte jetonDone)
        {
            string mot = s[0].Mot, second = s.Count > 1 ? s[1].Mot : string.Empty;
            long? lignes = null;
            byte commande = 0;
            switch (mot)
            {
                case "SELECT":
                    lignes = Selection(s, sortie);
                    commande = 0xC1;
                    break;
                // Only the table name is kept, and the column list and hints of INSERT BULK are
                // not read; the rows come in a later BULK LOAD message.
                case "INSERT" when second == "BULK":
                    _tableBulk = s[2].Texte;
                    break;
                case "INSERT": case "UPDATE": case "DELETE":
                    lignes = NonRequete(Traduire(s, false));
                    commande = mot == "INSERT" ? (byte)0xC3 : mot == "DELETE" ? (byte)0xC4 : (byte)0xC5;
                    break;
                case "CREATE" when second == "DATABASE":
                    if (Existe(Dossier, s[2].Texte)) throw new ErreurSql(1801, 16, string.Format("Database '{0}' already exists. Choose a different database name.", s[2].Texte));
                    using (SqliteConnection cnx = new SqliteConnection("Data Source=" + Chemin(Dossier, s[2].Texte) + ";Pooling=False")) cnx.Open();
                    break;
                // CREATE LOGIN, CREATE USER and ALTER DATABASE do nothing here and still report
                // success.
                case "CREATE" when second == "LOGIN" || second == "USER":
                case "ALTER" when second == "DATABASE":
                    break;
                case "ALTER" when s.Count > 5 && s[3].Mot == "ALTER":
                    ModifierColonne(s[2].Texte, s[5].Texte, s.Skip(6).ToList());
                    break;
                case "USE":
                    if (!Existe(Dossier, s[1].Texte))
                        throw new ErreurSql(911, 16, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", s[1].Texte));
                    string ancienne = _base;
                    Ouvrir(s[1].Texte);
                    sortie.EnvChange(1, _base, ancienne);
                    break;
                case "DECLARE":
                    foreach (List<Jeton> declaration in Separer(s.Skip(1).ToList()))
                    {
                        int egal = declaration.FindIndex(j => j.Texte == "=");
                        _variables[declaration[0].Texte] = egal < 0 ? null : Evaluer(Traduire(declaration.Skip(egal + 1).ToList(), false));
                    }
                    break;
                case "SET":
                    // Apart from FMTONLY, every SET option, NOCOUNT included, is ignored here.
                    if (s[1].Sorte == Sorte.Variable) _variables[s[1].Texte] = Evaluer(Traduire(s.Skip(3).ToList(), false));
                    else if (second == "FMTONLY") _fmtOnly = s[2].Mot == "ON";
                    break;
                case "EXEC": case "EXECUTE":
                    // A procedure other than sp_tablecollations runs nothing here and reports
                    // success, where SQL Server would run it or, if it does not exist, raise error
                    // 2812.
                    if (s.Any(j => j.Texte.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase)))
                        lignes = Collations(s.First(j => j.Sorte == Sorte.Chaine).Texte, sortie);
                    break;
                default:
                    NonRequete(Traduire(s, mot == "CREATE" || mot == "ALTER"));
                    break;
            }
            sortie.Done(jetonDone, Ecrivain.DONE_MORE, lignes, commande);
        }

        SqliteCommand Commande(string sql)
        {
            SqliteCommand cmd = _cnx.CreateCommand();
            cmd.CommandText = sql;
            foreach (KeyValuePair<string, object> v in _variables) cmd.Parameters.AddWithValue(v.Key, VersSqlite(v.Value));
            return cmd;
        }

        long NonRequete(string sql)
        {
            using (SqliteCommand cmd = Commande(sql)) return cmd.ExecuteNonQuery();
        }

        object Evaluer(string expression)
        {
            using (SqliteCommand cmd = Commande("SELECT " + expression))
            {
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        static object VersSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return d.ToString(FormatDate, CultureInfo.InvariantCulture);
                case float f: return (double)f;
                case decimal m: return (double)m;
                case byte or short or int: return Convert.ToInt64(v);
                default: return v;
            }
        }

        /// <summary>SELECT : colonnes typées comme la table les déclare ; sous SET FMTONLY ON, les seules métadonnées</summary>
        long Selection(List<Jeton> s, Ecrivain sortie)
        {
            List<Colonne> colonnes = new List<Colonne>();
            List<object[]> lignes = new List<object[]>();
            // @@trancount always answers 0 in this stub, whatever transactions are open, and the
            // whole SELECT then returns one unnamed int column holding that value.
            if (s.Any(j => j.Texte.Equals("@@trancount", StringComparison.OrdinalIgnoreCase)))
            {
                colonnes.Add(new Colonne { Type = TypeTds.INTN, Longueur = 4 });
                lignes.Add(new object[] { 0 });
            }
            else
            {
                using (SqliteCommand cmd = Commande(Traduire(s, false)))
                using (SqliteDataReader lecteur = cmd.ExecuteReader())
                {
                    System.Data.DataTable schema = lecteur.GetSchemaTable();
                    // Under FMTONLY the statement is still executed and only its rows are skipped,
                    // whereas SQL Server does not execute it.
                    while (!_fmtOnly && lecteur.Read())
                    {
                        object[] valeurs = new object[lecteur.FieldCount];
                        lecteur.GetValues(valeurs);
                        lignes.Add(valeurs.Select(v => v is DBNull ? null : v).ToArray());
                    }
                    for (int i = 0; i < lecteur.FieldCount; i++)
                    {
                        string table = schema.Rows[i]["BaseTableName"] as string;
                        string declaration = table == null ? null : TypeDeclare(table, (string)schema.Rows[i]["BaseColumnName"]);
                        Colonne c = declaration != null ? ColonneDeclaree(declaration) : ColonneCalculee(lignes.Select(l => l[i]));
                        c.Nom = lecteur.GetName(i);
                        c.Table = table ?? string.Empty;
                        colonnes.Add(c);
                    }
                }
                foreach (object[] ligne in lignes)
                    for (int i = 0; i < colonnes.Count; i++) ligne[i] = VersTds(ligne[i], colonnes[i]);
            }
            sortie.ColMetaData(colonnes);
            foreach (object[] ligne in lignes) sortie.Ligne(colonnes, ligne);
            return lignes.Count;
        }

        string TypeDeclare(string table, string colonne)
        {
            using (SqliteCommand cmd = Commande("SELECT type FROM pragma_table_info(@table__) WHERE name = @colonne__"))
            {
                cmd.Parameters.AddWithValue("@table__", table);
                cmd.Parameters.AddWithValue("@colonne__", colonne);
                return cmd.ExecuteScalar() as string;
            }
        }

        /// <summary>Type TDS d'un type SQL Server déclaré (ex. « varchar(5) »)</summary>
        static Colonne ColonneDeclaree(string declaration)
        {
            string type = declaration.ToLowerInvariant();
            int parenthese = type.IndexOf('(');
            int longueur = parenthese < 0 ? 8000 : int.Parse(new string(type.Substring(parenthese + 1).Trim().TakeWhile(char.IsDigit).ToArray()));
            switch (parenthese < 0 ? type.Trim() : type.Substring(0, parenthese).Trim())
            {
                case "bigint": return new Colonne { Type = TypeTds.INTN, Longueur = 8 };
                case "int": case "integer": return new Colonne { Type = TypeTds.INTN, Longueur = 4 };
                case "smallint": return new Colonne { Type = TypeTds.INTN, Longueur = 2 };
                case "tinyint": return new Colonne { Type = TypeTds.INTN, Longueur = 1 };
                case "bit": return new Colonne { Type = TypeTds.BITN, Longueur = 1 };
                case "real": return new Colonne { Type = TypeTds.FLTN, Longueur = 4 };
                case "float": return new Colonne { Type = TypeTds.FLTN, Longueur = 8 };
                case "datetime": return new Colonne { Type = TypeTds.DATETIMN, Longueur = 8 };
                case "image": case "varbinary": case "binary": return new Colonne { Type = TypeTds.IMAGE };
                // Any other declared type, such as nvarchar, decimal or uniqueidentifier, goes out
                // as varchar here, and a type with no length gets 8000.
                default: return new Colonne { Type = TypeTds.BIGVARCHR, Longueur = longueur };
            }
        }

        /// <summary>Type TDS d'une colonne calculée, d'après ses valeurs</summary>
        static Colonne ColonneCalculee(IEnumerable<object> valeurs)
        {
            if (valeurs.Any(v => v is byte[])) return new Colonne { Type = TypeTds.IMAGE };
            if (valeurs.Any(v => v is string) || valeurs.All(v => v == null)) return new Colonne { Type = TypeTds.BIGVARCHR, Longueur = 8000 };
            if (valeurs.Any(v => v is double)) return new Colonne { Type = TypeTds.FLTN, Longueur = 8 };
            return new Colonne { Type = TypeTds.INTN, Longueur = valeurs.All(v => v == null || (long)v == (int)(long)v) ? 4 : 8 };
        }

        static object VersTds(object v, Colonne c)
        {
            if (v == null) return null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (c.Type)
            {
                case TypeTds.INTN: return Convert.ToInt64(v, inv);
                case TypeTds.BITN: return v is string t ? t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(v, inv) != 0;
                case TypeTds.FLTN: return Convert.ToDouble(v, inv);
                case TypeTds.DATETIMN: return v is string d ? DateTime.Parse(d, inv) : Convert.ToDateTime(v, inv);
                case TypeTds.IMAGE: return v as byte[] ?? Lecteur.Cp1252.GetBytes(Convert.ToString(v, inv));
                default: return v is byte[] b ? Lecteur.Cp1252.GetString(b) : Convert.ToString(v, inv);
            }
        }

        /// <summary>sp_tablecollations_100 N'schéma.[table]' : colid, name, tds_collation_100, collation_name</summary>
        long Collations(string argument, Ecrivain sortie)
        {
            // Every text column is reported with SQL_Latin1_General_CP1_CI_AS, whatever collation
            // its declaration names, and the schema part of the argument is ignored.
            string table = argument.Substring(argument.LastIndexOf('.') + 1).Trim('[', ']');
            List<Colonne> colonnes = new List<Colonne>
            {
                new Colonne { Nom = "colid", Type = TypeTds.INTN, Longueur = 4 },
                new Colonne { Nom = "name", Type = TypeTds.BIGVARCHR, Longueur = 128 },
                new Colonne { Nom = "tds_collation_100", Type = TypeTds.BIGVARBIN, Longueur = 5 },
                new Colonne { Nom = "collation_name", Type = TypeTds.BIGVARCHR, Longueur = 128 },
            };
            sortie.ColMetaData(colonnes);
            long n = 0;
            using (SqliteCommand cmd = Commande("SELECT cid + 1, name, type FROM pragma_table_info(@table__) ORDER BY cid"))
            {
                cmd.Parameters.AddWithValue("@table__", table);
                using (SqliteDataReader lecteur = cmd.ExecuteReader())
                    for (; lecteur.Read(); n++)
                    {
                        bool texte = ColonneDeclaree(lecteur.GetString(2)).Type == TypeTds.BIGVARCHR;
                        sortie.Ligne(colonnes, new object[] { lecteur.GetInt64(0), lecteur.GetString(1), texte ? Ecrivain.Collation : null, texte ? "SQL_Latin1_General_CP1_CI_AS" : null });
                    }
            }
            return n;
        }

        /// <summary>Lignes reçues en BULK LOAD, insérées dans la table annoncée par « insert bulk »</summary>
        public long InsererBulk(List<Colonne> colonnes, List<object[]> lignes)
        {
            lock (Verrou)
            {
                if (_tableBulk == null) throw new ErreurSql(4804, 16, "INSERT BULK attendu avant le flux BULK LOAD.");
                List<string> noms = colonnes.Select(c => c.Nom).ToList();
                using (SqliteTransaction transaction = _cnx.BeginTransaction())
                using (SqliteCommand cmd = _cnx.CreateCommand())
                {
                    cmd.CommandText = string.Format("INSERT INTO \"{0}\" ({1}) VALUES ({2})", _tableBulk,
                        string.Join(", ", noms.Select(n => "\"" + n + "\"")), string.Join(", ", noms.Select((n, i) => "@p" + i)));
                    foreach (object[] ligne in lignes)
                    {
                        cmd.Parameters.Clear();
                        for (int i = 0; i < ligne.Length; i++) cmd.Parameters.AddWithValue("@p" + i, VersSqlite(ligne[i]));
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                _tableBulk = null;
                return lignes.Count;
            }
        }

        /// <summary>ALTER TABLE … ALTER COLUMN : SQLite n'en a pas, la table est reconstruite avec la colonne retypée</summary>
        void ModifierColonne(string table, string colonne, List<Jeton> type)
        {
            string sqlTable, nouvelle = "\"" + table + "__modifiee\"";
            List<string> index = new List<string>();
            using (SqliteCommand cmd = Commande("SELECT type, sql FROM main.sqlite_master WHERE tbl_name = @table__ AND sql IS NOT NULL ORDER BY type DESC"))
            {
                cmd.Parameters.AddWithValue("@table__", table);
                using (SqliteDataReader lecteur = cmd.ExecuteReader())
                {
                    lecteur.Read();
                    sqlTable = lecteur.GetString(1);
                    while (lecteur.Read()) index.Add(lecteur.GetString(1));
                }
            }
            sqlTable = new Regex(@"(?i)^CREATE\s+TABLE\s+(""[^""]+""|\S+?)\s*\(").Replace(sqlTable, "CREATE TABLE " + nouvelle + " (", 1);
            sqlTable = new Regex(@"(?i)([(,]\s*""?" + Regex.Escape(colonne) + @"""?\s+)[^,]*?(?=,|\)\s*$)").Replace(sqlTable, "${1}" + Traduire(type, true).Replace("$", "$$"), 1);
            NonRequete(sqlTable);
            NonRequete(string.Format("INSERT INTO {0} SELECT * FROM \"{1}\"", nouvelle, table));
            NonRequete(string.Format("DROP TABLE \"{0}\"", table));
            NonRequete(string.Format("ALTER TABLE {0} RENAME TO \"{1}\"", nouvelle, table));
            index.ForEach(sql => NonRequete(sql));
        }

        /// <summary>Parties d'une liste séparées par des virgules hors parenthèses</summary>
        static List<List<Jeton>> Separer(List<Jeton> jetons)
        {
            List<List<Jeton>> parties = new List<List<Jeton>> { new List<Jeton>() };
            int profondeur = 0;
            foreach (Jeton j in jetons)
            {
                if (j.Texte == "(") profondeur++;
                if (j.Texte == ")") profondeur--;
                if (profondeur == 0 && j.Texte == ",") parties.Add(new List<Jeton>());
                else parties[parties.Count - 1].Add(j);
            }
            return parties;
        }
    }
}
