using System.Runtime.Serialization;
using Belnotix.Synchro.Properties;

namespace Belnotix.Synchro.Bibli
{
    /// <summary>
    /// Application métier synchronisée (contrat de données du service IServiceSync)
    /// </summary>
    [DataContract]
    public class Application
    {
        [DataMember] public string NomAppli { get; set; }
        [DataMember] public byte[] Logo { get; set; }

        /// <summary>DLL métier chargée dans le domaine privé, et les noms de ses membres</summary>
        [DataMember] public string DllChemin { get; set; }
        [DataMember] public string DllClasse { get; set; }
        [DataMember] public string DllMethode { get; set; }
        [DataMember] public string DllCanevas { get; set; }
        [DataMember] public string DllAction { get; set; }
        [DataMember] public string DllOptions { get; set; }
        [DataMember] public string DllResult { get; set; }
        [DataMember] public string DllMessage { get; set; }
        [DataMember] public string[] Options { get; set; }

        [DataMember] public int NbJourSynchro { get; set; }
        [DataMember] public int NbJourPlanif { get; set; }

        /// <summary>Base locale de l'application et requêtes des canevas à exporter selon la règle (1 à 3) ou à sauvegarder (4)</summary>
        [DataMember] public string ConnexionLocale { get; set; }
        [DataMember] public string LocalR1_CanevasVerif { get; set; }
        [DataMember] public string LocalR2_ChronosPris { get; set; }
        [DataMember] public string LocalR3_RapportsPublies { get; set; }
        [DataMember] public bool LocalR3_VerifierChrono { get; set; }
        [DataMember] public string LocalR4_Sauvegarde { get; set; }

        /// <summary>Côté client : éditique centralisée de l'utilisateur, sélections de l'écran</summary>
        public bool EditiqueCentralise { get; set; }
        public bool SelectImport { get; set; }
        public bool SelectExport { get; set; }
        public bool SelectSauvegarde { get; set; }

        /// <summary>Texte de la règle d'export 1, 2 ou 3</summary>
        public static string[] RegleExportTxt
        {
            get { return new string[] { string.Empty, Resources.Regle1CanevasValide, Resources.Regle2ChronoIdentifie, Resources.Regle3RapportPublie }; }
        }

        public Application()
        {
            Selectionner(default(StreamingContext));
        }

        /// <summary>Au départ, l'application est sélectionnée pour l'import, l'export et la sauvegarde</summary>
        [OnDeserializing]
        private void Selectionner(StreamingContext contexte)
        {
            SelectImport = true;
            SelectExport = true;
            SelectSauvegarde = true;
        }
    }
}
