/*
 * Installer component that setup tools find through RunInstaller(true); its Install, Commit and
 * Rollback overrides pass straight to the base Installer, and the constructor subscribes handlers
 * to the commit events.
 */
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;

namespace Belnotix.Classes.Parametres
{
    [RunInstaller(true)]
    public partial class ParametresInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParametresInstaller()
        {
            InitializeComponent();
            // The base Installer raises Committing just before and Committed just after the commit
            // phase that Commit(savedState) runs.
            this.Committed += new InstallEventHandler(ParametresInstaller_Committed);
            this.Committing += new InstallEventHandler(ParametresInstaller_Committing);
        }

        public override void Install(IDictionary savedState)
        {
            base.Install(savedState);
        }

        void ParametresInstaller_Committing(object sender, InstallEventArgs e)
        {
        }

        void ParametresInstaller_Committed(object sender, InstallEventArgs e)
        {
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public static void Main()
        {
        }
    }
}
