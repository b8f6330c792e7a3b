namespace Belnotix.Classes.Parametres
{
    partial class SelectAgence
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Text = "Pour rechercher une unité de production, renseignez la zone « Filtre » puis cliquez sur le bouton « Rafraichir ». Pour les afficher toutes, cliquez sur «Tout».";
            // 
            // lvListe
            // 
            this.lvListe.MultiSelect = false;
            // 
            // SelectAgence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 366);
            this.Name = "SelectAgence";
            this.Text = "Recherche Unité de Production";
            this.Load += new System.EventHandler(this.SelectAgence_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
