/*
 * Shows people from the actor table in a selection dialog built on Select_base. The constructor
 * sets the columns and the Load handler sets the query, the no-result message and the connection.
 * AjouterUneLigneALaListe maps each result row to a list line, keeps the row in its Tag and uses
 * the order number as its key.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Belnotix.Classes.Parametres
{
    internal partial class SelectSalarie : Select_base
    {
        public SelectSalarie()
        {
            InitializeComponent();
            // MAJ des entetes de colonnes
            lvListe.Columns.Clear();
            lvListe.Columns.Add("#", 50);
            lvListe.Columns.Add("Nom", 250);
            lvListe.Columns.Add("Org/Sa", 50);
        }

        private void SelectSalarie_Load(object sender, EventArgs e)
        {
            Sql_Recherche = @"select distinct * from ACTEUR_BELNOTIX";
            // One filter text is tested against the upper-cased concatenation of order number,
            // surname, first name and code, so it can match any of them.
            Sql_Recherche += " where (upper(isnull(NOORDRE,'')+isnull(NOM,'')+isnull(PRENOM,'')+isnull(ORGSA,'')) like @Filtre)";
            Sql_Recherche += " order by NOM,PRENOM,ORGSA,NOORDRE";
            MsgAucuneReponse = "Aucun acteur Belnotix ne répond à ce critère de recherche.";
            Connexion = new System.Data.SqlClient.SqlConnection(Constantes.DefautConnectionStringLocal);
            // With an empty filter nothing is loaded when the dialog opens.
            if (txtFiltre.Text != string.Empty)
            {
                RafraichirListe(txtFiltre.Text);
            }
        }

        protected override ListViewItem AjouterUneLigneALaListe(DataRow row)
        {
            ListViewItem ligne = new ListViewItem(row["NOORDRE"].ToString());
            ligne.Name = row["NOORDRE"].ToString();
            string nomsalarie = string.Empty;
            if (!row.IsNull("NOM"))
            {
                nomsalarie = row["NOM"].ToString();
            }
            if (!row.IsNull("PRENOM"))
            {
                // A null NOM with PRENOM "Marc" yields " Marc", with a leading space.
                nomsalarie = nomsalarie + " " + row["PRENOM"].ToString();
            }
            ligne.SubItems.Add(nomsalarie);
            if (!row.IsNull("ORGSA"))
            {
                ligne.SubItems.Add(row["ORGSA"].ToString());
            }
            else
            {
                ligne.SubItems.Add(string.Empty);
            }
            ligne.Tag = row;
            return ligne;
        }
    }
}
