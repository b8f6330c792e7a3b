namespace Belnotix.Classes.Parametres
{
    partial class Select_base
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Select_base));
            this.labInfo = new System.Windows.Forms.Label();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.ToolTip_Select = new System.Windows.Forms.ToolTip(this.components);
            this.btRafraichir = new System.Windows.Forms.Button();
            this.lkTout = new System.Windows.Forms.LinkLabel();
            this.txtFiltre = new System.Windows.Forms.TextBox();
            this.lvListe = new System.Windows.Forms.ListView();
            this.labFiltre = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labInfo.Location = new System.Drawing.Point(12, 9);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(368, 42);
            this.labInfo.TabIndex = 14;
            this.labInfo.Text = "Pour rechercher un xxxxx, renseignez la zone « Filtre » puis cliquez sur le bouton" +
                " « Rafraichir ». Pour les afficher tous, cliquez sur «Tout».";
            // 
            // btAnnuler
            // 
            this.btAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnnuler.Location = new System.Drawing.Point(305, 331);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btAnnuler.TabIndex = 4;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(224, 331);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 3;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btRafraichir
            // 
            this.btRafraichir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRafraichir.FlatAppearance.BorderSize = 0;
            this.btRafraichir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRafraichir.Image = global::Belnotix.Classes.Parametres.Properties.Resources.actualiser_16x16;
            this.btRafraichir.Location = new System.Drawing.Point(332, 55);
            this.btRafraichir.Margin = new System.Windows.Forms.Padding(0);
            this.btRafraichir.Name = "btRafraichir";
            this.btRafraichir.Size = new System.Drawing.Size(16, 20);
            this.btRafraichir.TabIndex = 1;
            this.ToolTip_Select.SetToolTip(this.btRafraichir, "Rafraichir la liste");
            this.btRafraichir.UseVisualStyleBackColor = true;
            this.btRafraichir.Click += new System.EventHandler(this.btRafraichir_Click);
            // 
            // lkTout
            // 
            this.lkTout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkTout.AutoSize = true;
            this.lkTout.Location = new System.Drawing.Point(351, 58);
            this.lkTout.Name = "lkTout";
            this.lkTout.Size = new System.Drawing.Size(29, 13);
            this.lkTout.TabIndex = 2;
            this.lkTout.TabStop = true;
            this.lkTout.Text = "Tout";
            this.ToolTip_Select.SetToolTip(this.lkTout, "Rechercher toutes les agences");
            this.lkTout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkTout_LinkClicked);
            // 
            // txtFiltre
            // 
            this.txtFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFiltre.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtFiltre.Location = new System.Drawing.Point(224, 55);
            this.txtFiltre.Name = "txtFiltre";
            this.txtFiltre.Size = new System.Drawing.Size(105, 20);
            this.txtFiltre.TabIndex = 0;
            this.txtFiltre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFiltre_KeyDown);
            // 
            // lvListe
            // 
            this.lvListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvListe.FullRowSelect = true;
            this.lvListe.HideSelection = false;
            this.lvListe.Location = new System.Drawing.Point(12, 81);
            this.lvListe.Name = "lvListe";
            this.lvListe.Size = new System.Drawing.Size(368, 244);
            this.lvListe.TabIndex = 9;
            this.lvListe.UseCompatibleStateImageBehavior = false;
            this.lvListe.View = System.Windows.Forms.View.Details;
            this.lvListe.DoubleClick += new System.EventHandler(this.lvListe_DoubleClick);
            // 
            // labFiltre
            // 
            this.labFiltre.AutoSize = true;
            this.labFiltre.Location = new System.Drawing.Point(189, 59);
            this.labFiltre.Name = "labFiltre";
            this.labFiltre.Size = new System.Drawing.Size(29, 13);
            this.labFiltre.TabIndex = 8;
            this.labFiltre.Text = "Filtre";
            // 
            // Select_base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(392, 366);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.btAnnuler);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btRafraichir);
            this.Controls.Add(this.txtFiltre);
            this.Controls.Add(this.lvListe);
            this.Controls.Add(this.labFiltre);
            this.Controls.Add(this.lkTout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(330, 330);
            this.Name = "Select_base";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche Xxxxxx";
            this.Load += new System.EventHandler(this.Select_base_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label labInfo;
        protected System.Windows.Forms.ListView lvListe;
        private System.Windows.Forms.Button btAnnuler;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.ToolTip ToolTip_Select;
        protected System.Windows.Forms.TextBox txtFiltre;
        private System.Windows.Forms.Button btRafraichir;
        private System.Windows.Forms.Label labFiltre;
        private System.Windows.Forms.LinkLabel lkTout;


    }
}
