using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using System.Runtime.InteropServices;

// Options du compilateur - Cocher :
//      + Créer une DLL pour COM Interop
//      + Inscrire pour COM Interop

namespace Belnotix.Classes.Parametres
{
    /// <summary>
    /// Gestion des paramètres généraux
    /// </summary>
    [ComVisible(true)]
    public class Parametre
    {
        // les différents types de variables
        private static class TypeVariable
        {
            public const string Chaine = "TXT";
            public const string Liste = "LIST";
            public const string Logique = "BIT";
            public const string Numerique = "NUM";
            public const string Date = "DATE";
            public const string Image = "IMG";
            public const string Locale = "L";
            public const string Serveur = "S";
        }

        #region Unite_prod

        /// <summary>
        /// Retourne la ou les lignes concernées dans la table UNITE_PROD
        /// </summary>
        /// <param name="NumUnite">Identifie l'unité à rechercher</param>
        [ComVisible(false)]
        public List<DataRow> GetUniteProd_ByNumUnite(Int64 NumUnite)
        {
            // The single id is wrapped in a list so both overloads share one query.
            List<Int64> Liste = new List<Int64>();
            Liste.Add(NumUnite);
            return GetUniteProd_ByNumUnite(Liste);
        }

        /// <summary>
        /// Retourne la ou les lignes concernées dans la table UNITE_PROD
        /// </summary>
        /// <param name="ListeNumUnite">Identifie les unités à rechercher</param>
        [ComVisible(false)]
        public List<DataRow> GetUniteProd_ByNumUnite(List<Int64> ListeNumUnite)
        {
            List<DataRow> Resultat = new List<DataRow>();

            DataTable dt;
            SqlDataAdapter da;
            SqlCommand cd = new SqlCommand();
            // Fill opens the closed connection itself and closes it again afterwards.
            cd.Connection = new SqlConnection(Constantes.DefautConnectionStringLocal);

            cd.CommandText = "select u.*,ltrim(rtrim(a.nom+' '+a.prenom)) as NOMRESP from UNITE_PROD u left join ACTEUR_BELNOTIX a on a.codefiliale=u.codefiliale and a.noordre=u.noresp where u.F_VALIDE=1 and u.NUMSOCIETE in (3,511,651)  and (0=1";
            for (int i = 0; i < ListeNumUnite.Count; i++)
            {
                cd.CommandText += " or u.NUMUNITE=@NumUnite" + i;
                cd.Parameters.Add(new SqlParameter("@NumUnite" + i, SqlDbType.BigInt));
                cd.Parameters["@NumUnite" + i].Value = ListeNumUnite[i];
            }
            cd.CommandText += ")";
            da = new SqlDataAdapter(cd);
            dt = new DataTable();
            da.Fill(dt);

            foreach (DataRow row in dt.Rows)
                Resultat.Add(row);

            return Resultat;
        }

        /// <summary>
        /// Recherche du libellé d'une unité de production de la base locale, à partir du numéro d'unité
        /// Le sigle de la société est suivi du sigle de l'agence (le tout séparé par un espace)
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        /// <returns>Libellé d'une unité de production [SIGLESOCIETE] [SIGLEAGENCE]</returns>
        [ComVisible(true)]
        public string GetSbLibUnite_ByNumUnite(Int64 NumUnite)
        {
            string Resultat = "";

            List<DataRow> Liste = GetUniteProd_ByNumUnite(NumUnite);
            if (Liste.Count > 0)
            {
                // The trailing space separates the sigle from LIBELLE. The Trim removes it when
                // LIBELLE is null. Only the first row is used, and an unknown or filtered-out unit
                // gives "".
                if (!Liste[0].IsNull("ORGSA_IRIS")) Resultat = Liste[0]["ORGSA_IRIS"].ToString() + " ";
                if (!Liste[0].IsNull("LIBELLE")) Resultat += Liste[0]["LIBELLE"].ToString();
                Resultat = Resultat.Trim();
            }

            return Resultat;
        }

        /// <summary>
        /// Recherche du libellé d'une unité de production de la base locale, à partir du numéro d'unité
        /// Le sigle de la société n'est pas pris en compte
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        /// <returns>Libellé d'une unité de production : [SIGLEAGENCE]</returns>
        [ComVisible(true)]
        public string GetLibUnite_ByNumUnite(Int64 NumUnite)
        {
            string Resultat = "";

            List<DataRow> Liste = GetUniteProd_ByNumUnite(NumUnite);
            if (Liste.Count > 0)
            {
                if (!Liste[0].IsNull("LIBELLE")) Resultat += Liste[0]["LIBELLE"].ToString();
                Resultat = Resultat.Trim();
            }

            return Resultat;
        }

        /// <summary>
        /// Recherche le sigle IRIS d'une unité de production, à partir du numéro d'unité
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        /// <returns>Libellé IRIS d'une unité de production: [SIGLEIRIS]</returns>
        [ComVisible(true)]
        public string GetSbUnite_ByNumUnite(Int64 NumUnite)
        {
            string Resultat = "";
            List<DataRow> Liste = GetUniteProd_ByNumUnite(NumUnite);
            if (Liste.Count > 0)
            {
                // The space added here is always removed by the Trim, so only the sigle is
                // returned.
                if (!Liste[0].IsNull("ORGSA_IRIS")) Resultat = Liste[0]["ORGSA_IRIS"].ToString() + " ";
                Resultat = Resultat.Trim();
            }
            return Resultat;
        }

        /// <summary>
        /// Récupère l'adresse de l'unité de production dont le NUMUNITE est passé en paramètre
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        /// <param name="Complete">si vrai, ajoute les n° de tel et de fax</param>
        /// <returns></returns>
        [ComVisible(true)]
        public string GetAdresseUnite_ByNumUnite(Int64 NumUnite, bool Complete)
        {
            string Resultat = "";
            string Codez = "";

            List<DataRow> Listeunite = GetUniteProd_ByNumUnite(NumUnite);

            if (Listeunite.Count > 0)
            {
                DataRow RowEntite = Listeunite[0];

                if (!RowEntite.IsNull("ADR1")) Resultat += RowEntite["ADR1"].ToString() + "\n";
                if (!RowEntite.IsNull("ADR2")) Resultat += RowEntite["ADR2"].ToString() + "\n";
                if (!RowEntite.IsNull("ADR3")) Resultat += RowEntite["ADR3"].ToString() + "\n";
                if (!RowEntite.IsNull("ADR4")) Resultat += RowEntite["ADR4"].ToString() + "\n";
                if (!RowEntite.IsNull("CP")) Codez += RowEntite["CP"].ToString();
                if (!RowEntite.IsNull("VILLE_CEDEX")) Codez += " " + RowEntite["VILLE_CEDEX"].ToString();

                if (Codez != "") Resultat += Codez.Trim();

                // A single Replace is not enough. "\n\n\n" becomes "\n\n" after one pass, so the
                // loop repeats until no blank line remains. When CP and VILLE_CEDEX are both null,
                // the text still ends with "\n".
                while (Resultat.Contains("\n\n"))
                    Resultat = Resultat.Replace("\n\n", "\n");

                // The phone and fax lines are added after the collapse, so each starts on its own
                // line.
                if (Complete)
                {
                    if (!RowEntite.IsNull("TEL")) Resultat += "\nTél : " + RowEntite["TEL"].ToString();
                    if (!RowEntite.IsNull("FAX")) Resultat += "\nFax : " + RowEntite["FAX"].ToString();
                }
            }

            return Resultat;
        }

        /// <summary>
        /// Récupère le numéro de société à partir du numéro d'unité
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        /// <returns></returns>
        [ComVisible(true)]
        public Int64 GetNumSociete_ByNumUnite(Int64 NumUnite)
        {
            Int64 Resultat = 0;

            List<DataRow> Liste = GetUniteProd_ByNumUnite(NumUnite);
            // Returns 0 when the unit is not found or NUMSOCIETE is null. The unboxing cast
            // requires the column to hold an Int64.
            if ((Liste.Count > 0) && !Liste[0].IsNull("NUMSOCIETE")) Resultat = (Int64)Liste[0]["NUMSOCIETE"];

            return Resultat;
        }

        /// <summary>
        /// Récupère le bas de page d'un document associé à une unité, à partir du numéro d'unité
        /// </summary>
        /// <param name="NumUnite">Numéro d'unité</param>
        [ComVisible(true)]
        public string GetBasDePage_ByNumUnite(Int64 NumUnite)
        {
            string Resultat = string.Empty;

            List<DataRow> Liste = GetUniteProd_ByNumUnite(NumUnite);
            if (Liste.Count > 0)
            {
                if (!Liste[0].IsNull("LIB_BASPAGE")) Resultat = Liste[0]["LIB_BASPAGE"].ToString();
                // The company-level footer is used only when the unit's own LIB_BASPAGE is null or
                // empty.
                if ((Resultat == string.Empty) && (!Liste[0].IsNull("NUMSOCIETE")))
                    Resultat = new Variables().GetBasDePage_BySociete((Int64)Liste[0]["NUMSOCIETE"]);
            }
            return Resultat;
        }

        /// <summary>
        /// Affiche une fiche de sélection d'unités de production
        /// </summary>
        /// <param name="Filtre">Le critère de recherche possible, ex : "95"</param>
        /// <param name="MultiSelect">Autorise les sélections multiples</param>
        /// <returns>Retourne la sélection</returns>
        [ComVisible(false)]
        public List<DataRow> SelectAgence(string Filtre, bool MultiSelect)
        {
            // ShowDialog blocks until the form closes. Selection is read before the using block
            // disposes the form.
            using (SelectAgence fiche = new SelectAgence())
            {
                fiche.InitFiltre = Filtre;
                fiche.InitMultiSelect = MultiSelect;
                fiche.ShowDialog();
                return fiche.Selection;
            }
        }

        #endregion

        #region Acteur_Belnotix

        /// <summary>
        /// Retourne les lignes concernées dans la table ACTEUR_BELNOTIX
        /// </summary>
        /// <param name="Filtre">filtre à appliquer dans la requête</param>
        [ComVisible(false)]
        public List<DataRow> GetListeSalarie(string Filtre)
        {
            List<DataRow> Resultat = new List<DataRow>();

            SqlDataAdapter da;
            SqlCommand cd = new SqlCommand();
            cd.Connection = new SqlConnection(Constantes.DefautConnectionStringLocal);

            // Only the empty string returns every actor. A null filter takes the else branch and
            // becomes "%%". The % and _ characters typed in the filter act as LIKE wildcards.
            if (Filtre == "")
                cd.CommandText = "select * from ACTEUR_BELNOTIX order by NOM, PRENOM, NOORDRE, CODEFILIALE";
            else
            {
                // The same pattern is tested against three columns. A row matches when any one of
                // them contains the filter.
                cd.CommandText = "select * from ACTEUR_BELNOTIX where (NOORDRE like @NoOrdre or NOM like @Nom or PRENOM like @Prenom) order by NOM, PRENOM, NOORDRE, CODEFILIALE";
                cd.Parameters.Add(new SqlParameter("@NoOrdre", SqlDbType.VarChar));
                cd.Parameters["@NoOrdre"].Value = "%" + Filtre + "%";
                cd.Parameters.Add(new SqlParameter("@Nom", SqlDbType.VarChar));
                cd.Parameters["@Nom"].Value = "%" + Filtre + "%";
                cd.Parameters.Add(new SqlParameter("@Prenom", SqlDbType.VarChar));
                cd.Parameters["@Prenom"].Value = "%" + Filtre + "%";
            }
            da = new SqlDataAdapter(cd);
            DataTable dt = new DataTable();
            da.Fill(dt);

            foreach (DataRow row in dt.Rows)
                Resultat.Add(row);

            return Resultat;
        }

        /// <summary>
        /// Retourne la ou les lignes concernées dans la table ACTEUR_BELNOTIX
        /// </summary>
        /// <param name="NumOrdre">Identifie l'acteur de rechercher</param>
        [ComVisible(false)]
        public List<DataRow> GetSalarie_ByNumOrdre(string NumOrdre)
        {
            List<DataRow> Resultat = new List<DataRow>();

            SqlDataAdapter da;
            SqlCommand cd = new SqlCommand();
            cd.Connection = new SqlConnection(Constantes.DefautConnectionStringLocal);

            // Every row with that NOORDRE is returned. Callers in this class read only the first.
            cd.CommandText = "select * from ACTEUR_BELNOTIX where NOORDRE=@NoOrdre";
            cd.Parameters.Add(new SqlParameter("@NoOrdre", SqlDbType.VarChar));
            cd.Parameters["@NoOrdre"].Value = NumOrdre;
            da = new SqlDataAdapter(cd);
            DataTable dt = new DataTable();
            da.Fill(dt);

            foreach (DataRow row in dt.Rows)
                Resultat.Add(row);

            return Resultat;
        }

        /// <summary>
        /// Retourne le numéro d'ordre du salarié concerné dans la table ACTEUR_BELNOTIX
        /// </summary>
        /// <param name="UserName">Identifie l'utilisateur de rechercher</param>
        [ComVisible(true)]
        public string GetNumOrdre_byUserName(string UserName)
        {
            string Resultat = "";

            SqlDataAdapter da;
            SqlCommand cd = new SqlCommand();
            cd.Connection = new SqlConnection(Constantes.DefautConnectionStringLocal);

            cd.CommandText = "select * from ACTEUR_BELNOTIX where USERNAME=@UserName";
            cd.Parameters.Add(new SqlParameter("@UserName", SqlDbType.VarChar));
            cd.Parameters["@UserName"].Value = UserName;
            da = new SqlDataAdapter(cd);
            DataTable dt = new DataTable();
            da.Fill(dt);

            // Only the first matching row is read. The result is "" when no row matches or NOORDRE
            // is null.
            if ((dt.Rows.Count > 0) && !dt.Rows[0].IsNull("NOORDRE")) Resultat = dt.Rows[0]["NOORDRE"].ToString();

            return Resultat;
        }

        /// <summary>
        /// Retourne vrai si l'utilisateur courant s'connecté à l'éditique centralisée de la WebCom
        /// </summary>
        /// <param name="nomApplication"></param>
        [ComVisible(true)]
        public bool GetEditiqueCentralise_byCurrentUser(string nomApplication)
        {
            bool ResultatOK = false;
            try
            {
                using (SqlConnection con = new SqlConnection(Constantes.DefautConnectionStringLocal))
                {
                    // on récupère la variable globale qui contient le where pour savoir si l'utilisateur doit être centralisé
                    string CodeOK = string.Empty;
                    DataTable dt = new DataTable();
                    // The stored condition is split over three columns. Each null column counts as
                    // empty, and the parts are concatenated in order.
                    SqlCommand cd = new SqlCommand("select isnull(VALEUR_TXT,'') + isnull(DEFAUT_TXT,'') + isnull(CHOIX_TXT,'') from VARIABLE where VARIABLE=@Variable", con);
                    // The variable name is the constant used as a format string, with {0} replaced
                    // by nomApplication.
                    cd.Parameters.AddWithValue("@Variable", string.Format(Constantes.VarName_EditiqueCentraliseWhere, nomApplication));
                    new SqlDataAdapter(cd).Fill(dt);
                    if ((dt != null) && (dt.Rows.Count > 0))
                        CodeOK = dt.Rows[0][0].ToString();

                    // An empty or absent variable means the user is not centralised.
                    if (!string.IsNullOrEmpty(CodeOK))
                    {
                        dt = new DataTable();
                        // CodeOK is appended as is after "and", so the stored text must be a
                        // boolean SQL expression over ACTEUR_BELNOTIX columns.
                        cd = new SqlCommand("select 1 from ACTEUR_BELNOTIX where USERNAME=@UserName and DOMAINE=@UserDomainName and " + CodeOK, con);
                        cd.Parameters.AddWithValue("@UserName", Environment.UserName);
                        cd.Parameters.AddWithValue("@UserDomainName", Environment.UserDomainName);
                        new SqlDataAdapter(cd).Fill(dt);
                        // When no row matches both user name and domain, the query is retried on
                        // the user name alone.
                        if ((dt == null) || (dt.Rows.Count == 0))
                        {
                            dt = new DataTable();
                            cd = new SqlCommand("select 1 from ACTEUR_BELNOTIX where USERNAME=@UserName and " + CodeOK, con);
                            cd.Parameters.AddWithValue("@UserName", Environment.UserName);
                            new SqlDataAdapter(cd).Fill(dt);
                        }

                        // Exactly one matching row is required. Several rows for the same user
                        // name give false.
                        if ((dt != null) && (dt.Rows.Count == 1))
                            ResultatOK = true;
                    }
                }
            }
            catch
            {
                ResultatOK = false;
            }
            return ResultatOK;
        }

        /// <summary>
        /// Retourne l'URL du portail d'éditique centralise où l'on peut accéder au refdocs.
        /// </summary>
        /// <param name="numChrono"></param>
        [ComVisible(true)]
        public string GetUrlPortailEditique_byRefDoc(string numChrono)
        {
            // The stored URL is a format string in which {0} receives numChrono. Any literal brace
            // in it must be doubled, otherwise string.Format throws. A missing variable gives an
            // empty URL.
            string URL = new Variables().LireVariableEnLocal(Constantes.VarName_PortailEditiqueUrlRefDoc, string.Empty);
            URL = string.Format(URL, numChrono);
            return URL;
        }

        /// <summary>
        /// Retourne le nom et le prénom du salarié dans la table ACTEUR_BELNOTIX
        /// </summary>
        /// <param name="NumOrdre">Identifie l'acteur de rechercher</param>
        [ComVisible(true)]
        public string GetNomPrenomSalarie_ByNumOrdre(string NumOrdre)
        {
            string Resultat = "";

            List<DataRow> Liste = GetSalarie_ByNumOrdre(NumOrdre);
            // NOM is required. PRENOM is optional and appended after a space.
            if ((Liste.Count > 0) && !Liste[0].IsNull("NOM"))
            {
                Resultat = Liste[0]["NOM"].ToString();
                if (!Liste[0].IsNull("PRENOM")) Resultat += " " + Liste[0]["PRENOM"].ToString();
            }

            return Resultat;
        }

        /// <summary>
        /// Retourne le numéro d'unité du salarié dans la table ACTEUR_BELNOTIX
        /// </summary>
        /// <param name="NumOrdre">Identifie l'acteur de rechercher</param>
        [ComVisible(true)]
        public Int64 GetNumUnite_ByNumOrdre(string NumOrdre)
        {
            Int64 Resultat = 0;

            List<DataRow> Liste = GetSalarie_ByNumOrdre(NumOrdre);
            // Returns 0 when the actor is not found or NUMUNITE is null. The cast requires an
            // Int64 column.
            if ((Liste.Count > 0) && !Liste[0].IsNull("NUMUNITE")) Resultat = (Int64)Liste[0]["NUMUNITE"];

            return Resultat;
        }

        /// <summary>
        /// Affiche une fiche de saisie d'un salarié
        /// </summary>
        /// <param name="Filtre">Le Num d'ordre ou le nom à rechercher</param>
        /// <param name="MultiSelect">Autorise la sélection multiple</param>
        /// <returns>Retourne la sélection</returns>
        [ComVisible(false)]
        public List<DataRow> SelectSalarie(string Filtre, bool MultiSelect)
        {
            // The selection is empty when the dialog is cancelled.
            using (SelectSalarie fiche = new SelectSalarie())
            {
                fiche.InitFiltre = Filtre;
                fiche.InitMultiSelect = MultiSelect;
                fiche.ShowDialog();
                return fiche.Selection;
            }
        }

        #endregion
    }
}
