/*
 * Shows production units in a selection dialog built on Select_base. The Load handler sets the
 * search query, the no-result message and the connection, and AjouterUneLigneALaListe turns each
 * result row into a list line. The query is the same one UniteProduction.Select starts from, so
 * each line's Tag row carries every column UniteProduction needs.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Belnotix.Classes.Parametres
{
    internal partial class SelectAgence : Select_base
    {
        public SelectAgence()
        {
            InitializeComponent();
            // MAJ des entetes de colonnes
            lvListe.Columns.Clear();
            lvListe.Columns.Add("Org/Sa", 50);
            lvListe.Columns.Add("Unité", 180);
            lvListe.Columns.Add("Ville", 120);
        }

        private void SelectAgence_Load(object sender, EventArgs e)
        {
            Sql_Recherche = @"select u.*,ltrim(rtrim(a.nom+' '+a.prenom)) as NOMRESP from UNITE_PROD u left join ACTEUR_BELNOTIX a on a.codefiliale=u.codefiliale and a.noordre=u.noresp where u.F_VALIDE=1 and u.NUMSOCIETE in (3,511,651)";
            // The filter is matched against the upper-cased concatenation of code, label, commune
            // and postal code, so one text can hit any of these fields.
            Sql_Recherche += " and (upper(isnull(u.ORGSA_IRIS,'')+isnull(u.LIBELLE,'')+isnull(u.COMMUNE,'')+isnull(u.CP,'')) like @Filtre)";
            Sql_Recherche += " order by LIBELLE,COMMUNE,ORGSA_IRIS";
            MsgAucuneReponse = "Aucune unité de production ne répond à ce critère de recherche.";
            Connexion = new System.Data.SqlClient.SqlConnection(Constantes.DefautConnectionStringLocal);
            // An empty filter leaves the list empty until the user refreshes.
            if (txtFiltre.Text != string.Empty)
            {
                RafraichirListe(txtFiltre.Text);
            }
        }

        protected override ListViewItem AjouterUneLigneALaListe(DataRow row)
        {
            ListViewItem ligne = new ListViewItem(row["ORGSA_IRIS"].ToString());
            ligne.Name = row["NUMUNITE"].ToString();
            if (!row.IsNull("LIBELLE"))
            {
                ligne.SubItems.Add(row["LIBELLE"].ToString());
            }
            else
            {
                ligne.SubItems.Add(string.Empty);
            }
            string dataCommune = string.Empty;
            if (!row.IsNull("COMMUNE"))
            {
                dataCommune = row["COMMUNE"].ToString();
            }
            if (!row.IsNull("CP"))
            {
                // Example: COMMUNE "Lyon" and CP "69003" give "Lyon (69003)", and a null COMMUNE
                // gives " (69003)".
                dataCommune += " (" + row["CP"].ToString() + ")";
            }
            ligne.SubItems.Add(dataCommune);
            ligne.Tag = row;
            return ligne;
        }
    }
}
