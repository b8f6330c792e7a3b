/*
 * Base dialog for selection screens: the caller sets InitFiltre and InitMultiSelect, shows the
 * form, then reads Selection. Refresh, the Tout link or Enter run Sql_Recherche on Connexion with
 * @Filtre upper-cased and wrapped in %. Subclasses supply the query and connection and override
 * AjouterUneLigneALaListe to build items. OK or double-click copies the selected rows into
 * Selection, and Cancel empties it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Belnotix.Classes.Parametres
{
    /// <summary>
    /// Base des écrans de sélection et modif d'agences, de salariés, d'instruments
    /// </summary>
    public partial class Select_base : Form
    {
        #region variables

        /// <summary>
        /// These are only read in the Load handler, so they must be set before the form is shown.
        /// </summary>
        public string InitFiltre = string.Empty;
        public bool InitMultiSelect;
        /// <summary>
        /// Filled from each selected item's Tag by Validation; Cancel clears it, so the caller gets
        /// an empty list.
        /// </summary>
        public List<DataRow> Selection = new List<DataRow>();
        protected string Sql_Recherche = "";

        protected string MsgAucuneReponse = "Aucune occurence ne répond à ce critère de recherche.";
        protected string MsgAucunFiltre = "Veuillez renseigner la zone « Filtre » avant de lancer la recherche.";

        protected SqlConnection Connexion;

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public Select_base()
        {
            InitializeComponent();
            this.lvListe.BackColor = this.BackColor;
        }

        private void Select_base_Load(object sender, EventArgs e)
        {
            this.lvListe.MultiSelect = InitMultiSelect;
            this.txtFiltre.Text = InitFiltre;
            this.txtFiltre.Focus();
        }

        protected void RafraichirListe(string Filtre)
        {
            Filtre = Filtre.Trim();
            if (Filtre == string.Empty)
            {
                MessageBox.Show(MsgAucunFiltre, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SqlCommand cd = new SqlCommand(this.Sql_Recherche, this.Connexion);
            cd.Parameters.Add(new SqlParameter("@Filtre", SqlDbType.VarChar));
            // Example: a filter of " ab " is trimmed to "ab" and bound as "%AB%".
            cd.Parameters["@Filtre"].Value = "%" + Filtre.ToUpper() + "%";

            SqlDataAdapter da = new SqlDataAdapter(cd);
            DataTable dt = new DataTable();
            da.Fill(dt);

            this.lvListe.Items.Clear();
            if (dt.Rows.Count == 0)
                MessageBox.Show(MsgAucuneReponse, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            foreach (DataRow row in dt.Rows)
                this.lvListe.Items.Add(AjouterUneLigneALaListe(row));
        }

        /// <summary>
        /// The base item has no text; overrides add columns but must keep Tag set to the row,
        /// because Validation casts it back to DataRow.
        /// </summary>
        protected virtual ListViewItem AjouterUneLigneALaListe(DataRow row)
        {
            ListViewItem lv = new ListViewItem();
            lv.Tag = row;
            return lv;
        }

        #region Boutons

        private void btRafraichir_Click(object sender, EventArgs e)
        {
            RafraichirListe(this.txtFiltre.Text);
        }

        private void btAnnuler_Click(object sender, EventArgs e)
        {
            this.Selection.Clear();
            this.Close();
        }

        protected void btOk_Click(object sender, EventArgs e)
        {
            Validation();
        }

        private void lvListe_DoubleClick(object sender, EventArgs e)
        {
            Validation();
        }

        private void Validation()
        {
            foreach (ListViewItem lv in this.lvListe.SelectedItems)
            {
                this.Selection.Add((DataRow)lv.Tag);
            }
            this.Close();
        }

        #endregion

        private void lkTout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.txtFiltre.Text = string.Empty;
            // Passing "%" gets past the empty-filter check and becomes "%%%", which LIKE matches
            // against any non-null value.
            RafraichirListe("%");
        }

        private void txtFiltre_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RafraichirListe(this.txtFiltre.Text);
            }
        }

    }
}
