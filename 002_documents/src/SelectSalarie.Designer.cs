namespace Belnotix.Classes.Parametres
{
    partial class SelectSalarie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSalarie));
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Text = "Pour rechercher un acteur Belnotix, renseignez la zone « Filtre » puis cliquez sur le bouton « Rafraichir ». Pour les afficher tous, cliquez sur «Tout».";
            // 
            // lvListe
            // 
            this.lvListe.MultiSelect = false;
            // 
            // SelectSalarie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(392, 366);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SelectSalarie";
            this.Text = "Recherche Acteur Belnotix";
            this.Load += new System.EventHandler(this.SelectSalarie_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
