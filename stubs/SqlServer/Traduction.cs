// Remplaçant de SQL Server (pas le vrai moteur) : découpage des lots T-SQL en instructions
// et réécriture des formes T-SQL envoyées par le code Belnotix en SQL compris par SQLite.
using System.Text;

namespace Belnotix.Stubs.SqlServer
{
    /// <summary>
    /// Instead of SQL Server's own parser and engine, a T-SQL batch is cut into tokens, then into
    /// statements by keywords, semicolons and parenthesis depth, and each statement is rewritten
    /// token by token into SQLite SQL. A dbo. prefix is dropped and an N'' literal is read as a
    /// plain string. A + with no numeric literal on either side becomes ||, so two numeric columns
    /// are concatenated where SQL Server would add them.
    /// </summary>
    public enum Sorte { Mot, Identifiant, Chaine, Nombre, Variable, Symbole }

    public sealed class Jeton
    {
        public readonly Sorte Sorte;
        public readonly string Texte;
        public Jeton(Sorte sorte, string texte) { Sorte = sorte; Texte = texte; }

        /// <summary>Le mot-clé en majuscules, vide pour un jeton qui n'est pas un mot</summary>
        public string Mot => Sorte == Sorte.Mot ? Texte.ToUpperInvariant() : string.Empty;
    }

    public sealed partial class Moteur
    {
        static readonly HashSet<string> DebutsInstruction = new HashSet<string>
            { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "USE", "EXEC", "EXECUTE" };
        static readonly HashSet<string> TypesTexte = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "varchar", "char", "nvarchar", "nchar", "text", "ntext" };
        static readonly HashSet<string> Types = new HashSet<string>(TypesTexte, StringComparer.OrdinalIgnoreCase)
            { "bigint", "int", "smallint", "tinyint", "bit", "real", "float", "datetime", "image", "varbinary", "binary" };

        /// <summary>Jetons d'un lot, sans commentaires ni préfixes dbo.</summary>
        static List<Jeton> Jetons(string sql)
        {
            List<Jeton> jetons = new List<Jeton>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int debut = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && Suivant(sql, i) == '-') { while (i < sql.Length && sql[i] != '\n') i++; continue; }
                if (c == '/' && Suivant(sql, i) == '*') { i = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? sql.Length : i + 2; continue; }
                if (c == '[' || c == '"')
                {
                    jetons.Add(new Jeton(Sorte.Identifiant, Delimite(sql, ref i, c == '[' ? ']' : '"')));
                    continue;
                }
                if ((c == 'N' || c == 'n') && Suivant(sql, i) == '\'') { i++; c = '\''; }
                if (c == '\'') { jetons.Add(new Jeton(Sorte.Chaine, Delimite(sql, ref i, '\''))); continue; }
                if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    jetons.Add(new Jeton(Sorte.Nombre, sql.Substring(debut, i - debut)));
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    jetons.Add(new Jeton(c == '@' ? Sorte.Variable : Sorte.Mot, sql.Substring(debut, i - debut)));
                    continue;
                }
                string deux = i + 1 < sql.Length ? sql.Substring(i, 2) : string.Empty;
                i += deux == "<=" || deux == ">=" || deux == "<>" || deux == "!=" ? 2 : 1;
                jetons.Add(new Jeton(Sorte.Symbole, sql.Substring(debut, i - debut)));
            }
            for (int k = jetons.Count - 2; k >= 0; k--)
                if (jetons[k].Texte.Equals("dbo", StringComparison.OrdinalIgnoreCase) && jetons[k].Sorte != Sorte.Chaine && jetons[k + 1].Texte == ".")
                    jetons.RemoveRange(k, 2);
            return jetons;
        }

        static char Suivant(string sql, int i) => i + 1 < sql.Length ? sql[i + 1] : '\0';

        /// <summary>Contenu entre délimiteurs, le délimiteur doublé valant lui-même</summary>
        static string Delimite(string sql, ref int i, char fin)
        {
            StringBuilder texte = new StringBuilder();
            for (i++; i < sql.Length; i++)
            {
                if (sql[i] == fin)
                {
                    if (Suivant(sql, i) != fin) { i++; break; }
                    i++;
                }
                texte.Append(sql[i]);
            }
            return texte.ToString();
        }

        /// <summary>
        /// Instructions d'un lot : une instruction commence par un mot-clé d'instruction hors parenthèses
        /// (SET dans UPDATE, SELECT dans INSERT … SELECT, ALTER / DROP COLUMN restent dans leur instruction) ;
        /// IF, ELSE, BEGIN et END forment chacun leur segment avec, pour IF, sa condition.
        /// </summary>
        static List<List<Jeton>> Segmenter(List<Jeton> jetons)
        {
            List<List<Jeton>> segments = new List<List<Jeton>>();
            List<Jeton> courant = new List<Jeton>();
            int profondeur = 0;
            for (int k = 0; k < jetons.Count; k++)
            {
                Jeton j = jetons[k];
                string mot = j.Mot;
                bool debut = profondeur == 0 && DebutsInstruction.Contains(mot);
                if (debut && courant.Count > 0)
                {
                    string premier = courant[0].Mot;
                    string suivant = k + 1 < jetons.Count ? jetons[k + 1].Mot : string.Empty;
                    bool dansInstruction = (premier == "UPDATE" && mot == "SET" && !courant.Any(x => x.Mot == "SET"))
                        || (premier == "INSERT" && mot == "SELECT" && !courant.Any(x => x.Mot == "VALUES"))
                        || ((mot == "ALTER" || mot == "DROP") && suivant == "COLUMN");
                    if (!dansInstruction) { segments.Add(courant); courant = new List<Jeton>(); }
                }
                if (profondeur == 0 && j.Texte == ";")
                {
                    if (courant.Count > 0) { segments.Add(courant); courant = new List<Jeton>(); }
                    continue;
                }
                courant.Add(j);
                if (j.Texte == "(") profondeur++;
                if (j.Texte == ")") profondeur--;
                if (courant.Count == 1 && (mot == "ELSE" || mot == "BEGIN" || mot == "END")) { segments.Add(courant); courant = new List<Jeton>(); }
            }
            if (courant.Count > 0) segments.Add(courant);
            return segments;
        }

        /// <summary>
        /// Réécrit une instruction pour SQLite. En création (CREATE / ALTER TABLE), les options de stockage
        /// de SQL Server sont retirées et les colonnes texte comparées sans tenir compte de la casse.
        /// </summary>
        static string Traduire(List<Jeton> jetons, bool creation)
        {
            StringBuilder sql = new StringBuilder();
            for (int k = 0; k < jetons.Count; k++)
            {
                Jeton j = jetons[k];
                string mot = j.Mot;
                Jeton suivant = k + 1 < jetons.Count ? jetons[k + 1] : null;
                string texte;
                if (mot == "ISNULL" && suivant?.Texte == "(") texte = "ifnull";
                else if (mot == "OBJECT_ID" && k + 3 < jetons.Count && jetons[k + 2].Sorte == Sorte.Chaine)
                {
                    // OBJECT_ID yields the lowercased name as a string literal, not the integer
                    // object id or NULL that SQL Server returns.
                    texte = Chaine(jetons[k + 2].Texte.Trim('[', ']').ToLowerInvariant());
                    k += 3;
                }
                else if (mot == "COL_LENGTH" && k + 5 < jetons.Count)
                {
                    texte = string.Format("(SELECT length FROM syscolumns WHERE id = {0} AND name = {1})", Chaine(jetons[k + 2].Texte.ToLowerInvariant()), Chaine(jetons[k + 4].Texte));
                    k += 5;
                }
                else if (j.Texte == "+" && j.Sorte == Sorte.Symbole && jetons[k - 1].Sorte != Sorte.Nombre && suivant?.Sorte != Sorte.Nombre) texte = "||";
                else if (j.Sorte == Sorte.Chaine) texte = Chaine(j.Texte);
                else if (j.Sorte == Sorte.Identifiant) texte = creation && Types.Contains(j.Texte) ? j.Texte : "\"" + j.Texte.Replace("\"", "\"\"") + "\"";
                else if (creation && (mot == "CLUSTERED" || mot == "NONCLUSTERED")) continue;
                else if (creation && mot == "WITH" && suivant?.Texte == "(")
                {
                    for (int profondeur = 0; ; k++)
                    {
                        if (jetons[k].Texte == "(") profondeur++;
                        if (jetons[k].Texte == ")" && --profondeur == 0) break;
                    }
                    continue;
                }
                else if (creation && mot == "ON" && suivant != null && suivant.Texte.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)
                    && (k + 2 >= jetons.Count || jetons[k + 2].Mot != "KEY"))
                {
                    k++;
                    continue;
                }
                else texte = j.Texte;
                sql.Append(texte).Append(' ');
                if (creation && j.Sorte != Sorte.Chaine && TypesTexte.Contains(j.Texte))
                {
                    if (suivant?.Texte == "(")
                        for (k++; jetons[k].Texte != ")"; k++) sql.Append(jetons[k].Texte).Append(' ');
                    if (suivant?.Texte == "(") sql.Append(") ");
                    // In SQLite, text columns here compare without case, while SQL Server compares
                    // by each column's collation, which may be case-sensitive.
                    sql.Append("COLLATE NOCASE ");
                }
            }
            return sql.ToString();
        }

        static string Chaine(string texte) => "'" + texte.Replace("'", "''") + "'";
    }
}
