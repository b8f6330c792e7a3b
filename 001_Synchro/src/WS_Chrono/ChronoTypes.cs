#pragma warning disable 1591

namespace Belnotix.Synchro.WS_Chrono {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10")]
    public partial class ChronoObj : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string numChronoField;
        
        private string numeroField;
        
        private string racineField;
        
        private System.Nullable<int> numOrdreField;
        
        private System.Nullable<System.DateTime> dateCreationField;
        
        private string agenceField;
        
        private string orgsaBudField;
        
        private string dossierField;
        
        private string objetField;
        
        private string interventionField;
        
        private string canevasField;
        
        private string numTypeDocField;
        
        private string codeDocField;
        
        private System.Nullable<System.DateTime> dateEditionField;
        
        private string libelleOperationField;
        
        private string cPostalOperationField;
        
        private System.Nullable<long> partenaireAvantageField;
        
        private string codeAuteurField;
        
        private string auteurField;
        
        private string codeSecretaireField;
        
        private string secretaireField;
        
        private string destinataireField;
        
        private string emailDestinataireField;
        
        private string commentaireField;
        
        private string emailEmetteurField;
        
        private System.Nullable<bool> forceFormuleClubField;
        
        private string referenceSiteClientField;
        
        private string motCleField;
        
        private short statutDocField;
        
        private System.Nullable<System.DateTime> dateStatutDocField;
        
        private System.Nullable<bool> demandeUprField;
        
        private System.Nullable<short> statutUprField;
        
        private System.Nullable<System.DateTime> dateStatutUprField;
        
        private string commentaireUprField;
        
        private System.Nullable<short> statutDiffSprdField;
        
        private System.Nullable<System.DateTime> dateStatutDiffSprdField;
        
        private System.Nullable<short> histoEffetField;
        
        private string histoNumChronoField;
        
        private string modQuiMachineField;
        
        private string modQuiUserField;
        
        private System.Nullable<System.DateTime> modQuiDateField;
        
        private string modQuiVersionField;
        
        private System.Nullable<short> reexpStatutField;
        
        private System.Nullable<System.DateTime> reexpDateField;
        
        private string reexpEmailsField;
        
        private string origineField;
        
        private System.Nullable<System.Guid> chronoGuidField;
        
        private string locFichiersField;
        
        private System.Nullable<short> nbExemplaireField;
        
        private bool imprimePapierField;
        
        private System.Nullable<bool> bPEAutoField;
        
        private bool chrono_ModifField;
        
        private CopieObj[] copiesField;
        
        private bool copies_ModifField;
        
        private AnnexeObj[] annexesField;
        
        private bool annexes_ModifField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NumChrono {
            get {
                return this.numChronoField;
            }
            set {
                this.numChronoField = value;
                this.RaisePropertyChanged("NumChrono");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
                this.RaisePropertyChanged("Numero");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Racine {
            get {
                return this.racineField;
            }
            set {
                this.racineField = value;
                this.RaisePropertyChanged("Racine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<int> NumOrdre {
            get {
                return this.numOrdreField;
            }
            set {
                this.numOrdreField = value;
                this.RaisePropertyChanged("NumOrdre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> DateCreation {
            get {
                return this.dateCreationField;
            }
            set {
                this.dateCreationField = value;
                this.RaisePropertyChanged("DateCreation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Agence {
            get {
                return this.agenceField;
            }
            set {
                this.agenceField = value;
                this.RaisePropertyChanged("Agence");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OrgsaBud {
            get {
                return this.orgsaBudField;
            }
            set {
                this.orgsaBudField = value;
                this.RaisePropertyChanged("OrgsaBud");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Dossier {
            get {
                return this.dossierField;
            }
            set {
                this.dossierField = value;
                this.RaisePropertyChanged("Dossier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Objet {
            get {
                return this.objetField;
            }
            set {
                this.objetField = value;
                this.RaisePropertyChanged("Objet");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Intervention {
            get {
                return this.interventionField;
            }
            set {
                this.interventionField = value;
                this.RaisePropertyChanged("Intervention");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Canevas {
            get {
                return this.canevasField;
            }
            set {
                this.canevasField = value;
                this.RaisePropertyChanged("Canevas");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string NumTypeDoc {
            get {
                return this.numTypeDocField;
            }
            set {
                this.numTypeDocField = value;
                this.RaisePropertyChanged("NumTypeDoc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string CodeDoc {
            get {
                return this.codeDocField;
            }
            set {
                this.codeDocField = value;
                this.RaisePropertyChanged("CodeDoc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<System.DateTime> DateEdition {
            get {
                return this.dateEditionField;
            }
            set {
                this.dateEditionField = value;
                this.RaisePropertyChanged("DateEdition");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string LibelleOperation {
            get {
                return this.libelleOperationField;
            }
            set {
                this.libelleOperationField = value;
                this.RaisePropertyChanged("LibelleOperation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string CPostalOperation {
            get {
                return this.cPostalOperationField;
            }
            set {
                this.cPostalOperationField = value;
                this.RaisePropertyChanged("CPostalOperation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public System.Nullable<long> PartenaireAvantage {
            get {
                return this.partenaireAvantageField;
            }
            set {
                this.partenaireAvantageField = value;
                this.RaisePropertyChanged("PartenaireAvantage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string CodeAuteur {
            get {
                return this.codeAuteurField;
            }
            set {
                this.codeAuteurField = value;
                this.RaisePropertyChanged("CodeAuteur");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Auteur {
            get {
                return this.auteurField;
            }
            set {
                this.auteurField = value;
                this.RaisePropertyChanged("Auteur");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string CodeSecretaire {
            get {
                return this.codeSecretaireField;
            }
            set {
                this.codeSecretaireField = value;
                this.RaisePropertyChanged("CodeSecretaire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string Secretaire {
            get {
                return this.secretaireField;
            }
            set {
                this.secretaireField = value;
                this.RaisePropertyChanged("Secretaire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string Destinataire {
            get {
                return this.destinataireField;
            }
            set {
                this.destinataireField = value;
                this.RaisePropertyChanged("Destinataire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string EmailDestinataire {
            get {
                return this.emailDestinataireField;
            }
            set {
                this.emailDestinataireField = value;
                this.RaisePropertyChanged("EmailDestinataire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string Commentaire {
            get {
                return this.commentaireField;
            }
            set {
                this.commentaireField = value;
                this.RaisePropertyChanged("Commentaire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string EmailEmetteur {
            get {
                return this.emailEmetteurField;
            }
            set {
                this.emailEmetteurField = value;
                this.RaisePropertyChanged("EmailEmetteur");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public System.Nullable<bool> ForceFormuleClub {
            get {
                return this.forceFormuleClubField;
            }
            set {
                this.forceFormuleClubField = value;
                this.RaisePropertyChanged("ForceFormuleClub");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string ReferenceSiteClient {
            get {
                return this.referenceSiteClientField;
            }
            set {
                this.referenceSiteClientField = value;
                this.RaisePropertyChanged("ReferenceSiteClient");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string MotCle {
            get {
                return this.motCleField;
            }
            set {
                this.motCleField = value;
                this.RaisePropertyChanged("MotCle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public short StatutDoc {
            get {
                return this.statutDocField;
            }
            set {
                this.statutDocField = value;
                this.RaisePropertyChanged("StatutDoc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public System.Nullable<System.DateTime> DateStatutDoc {
            get {
                return this.dateStatutDocField;
            }
            set {
                this.dateStatutDocField = value;
                this.RaisePropertyChanged("DateStatutDoc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public System.Nullable<bool> DemandeUpr {
            get {
                return this.demandeUprField;
            }
            set {
                this.demandeUprField = value;
                this.RaisePropertyChanged("DemandeUpr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public System.Nullable<short> StatutUpr {
            get {
                return this.statutUprField;
            }
            set {
                this.statutUprField = value;
                this.RaisePropertyChanged("StatutUpr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public System.Nullable<System.DateTime> DateStatutUpr {
            get {
                return this.dateStatutUprField;
            }
            set {
                this.dateStatutUprField = value;
                this.RaisePropertyChanged("DateStatutUpr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string CommentaireUpr {
            get {
                return this.commentaireUprField;
            }
            set {
                this.commentaireUprField = value;
                this.RaisePropertyChanged("CommentaireUpr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public System.Nullable<short> StatutDiffSprd {
            get {
                return this.statutDiffSprdField;
            }
            set {
                this.statutDiffSprdField = value;
                this.RaisePropertyChanged("StatutDiffSprd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public System.Nullable<System.DateTime> DateStatutDiffSprd {
            get {
                return this.dateStatutDiffSprdField;
            }
            set {
                this.dateStatutDiffSprdField = value;
                this.RaisePropertyChanged("DateStatutDiffSprd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public System.Nullable<short> HistoEffet {
            get {
                return this.histoEffetField;
            }
            set {
                this.histoEffetField = value;
                this.RaisePropertyChanged("HistoEffet");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string HistoNumChrono {
            get {
                return this.histoNumChronoField;
            }
            set {
                this.histoNumChronoField = value;
                this.RaisePropertyChanged("HistoNumChrono");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string ModQuiMachine {
            get {
                return this.modQuiMachineField;
            }
            set {
                this.modQuiMachineField = value;
                this.RaisePropertyChanged("ModQuiMachine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public string ModQuiUser {
            get {
                return this.modQuiUserField;
            }
            set {
                this.modQuiUserField = value;
                this.RaisePropertyChanged("ModQuiUser");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public System.Nullable<System.DateTime> ModQuiDate {
            get {
                return this.modQuiDateField;
            }
            set {
                this.modQuiDateField = value;
                this.RaisePropertyChanged("ModQuiDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string ModQuiVersion {
            get {
                return this.modQuiVersionField;
            }
            set {
                this.modQuiVersionField = value;
                this.RaisePropertyChanged("ModQuiVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public System.Nullable<short> ReexpStatut {
            get {
                return this.reexpStatutField;
            }
            set {
                this.reexpStatutField = value;
                this.RaisePropertyChanged("ReexpStatut");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=43)]
        public System.Nullable<System.DateTime> ReexpDate {
            get {
                return this.reexpDateField;
            }
            set {
                this.reexpDateField = value;
                this.RaisePropertyChanged("ReexpDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public string ReexpEmails {
            get {
                return this.reexpEmailsField;
            }
            set {
                this.reexpEmailsField = value;
                this.RaisePropertyChanged("ReexpEmails");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public string Origine {
            get {
                return this.origineField;
            }
            set {
                this.origineField = value;
                this.RaisePropertyChanged("Origine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public System.Nullable<System.Guid> ChronoGuid {
            get {
                return this.chronoGuidField;
            }
            set {
                this.chronoGuidField = value;
                this.RaisePropertyChanged("ChronoGuid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public string LocFichiers {
            get {
                return this.locFichiersField;
            }
            set {
                this.locFichiersField = value;
                this.RaisePropertyChanged("LocFichiers");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=48)]
        public System.Nullable<short> NbExemplaire {
            get {
                return this.nbExemplaireField;
            }
            set {
                this.nbExemplaireField = value;
                this.RaisePropertyChanged("NbExemplaire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public bool ImprimePapier {
            get {
                return this.imprimePapierField;
            }
            set {
                this.imprimePapierField = value;
                this.RaisePropertyChanged("ImprimePapier");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public System.Nullable<bool> BPEAuto {
            get {
                return this.bPEAutoField;
            }
            set {
                this.bPEAutoField = value;
                this.RaisePropertyChanged("BPEAuto");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public bool Chrono_Modif {
            get {
                return this.chrono_ModifField;
            }
            set {
                this.chrono_ModifField = value;
                this.RaisePropertyChanged("Chrono_Modif");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=52)]
        public CopieObj[] Copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
                this.RaisePropertyChanged("Copies");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public bool Copies_Modif {
            get {
                return this.copies_ModifField;
            }
            set {
                this.copies_ModifField = value;
                this.RaisePropertyChanged("Copies_Modif");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=54)]
        public AnnexeObj[] Annexes {
            get {
                return this.annexesField;
            }
            set {
                this.annexesField = value;
                this.RaisePropertyChanged("Annexes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=55)]
        public bool Annexes_Modif {
            get {
                return this.annexes_ModifField;
            }
            set {
                this.annexes_ModifField = value;
                this.RaisePropertyChanged("Annexes_Modif");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10")]
    public partial class CopieObj : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string numCopieField;
        
        private string numChronoField;
        
        private System.Nullable<long> partDestinataireField;
        
        private string destinataireField;
        
        private string emailField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NumCopie {
            get {
                return this.numCopieField;
            }
            set {
                this.numCopieField = value;
                this.RaisePropertyChanged("NumCopie");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NumChrono {
            get {
                return this.numChronoField;
            }
            set {
                this.numChronoField = value;
                this.RaisePropertyChanged("NumChrono");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<long> PartDestinataire {
            get {
                return this.partDestinataireField;
            }
            set {
                this.partDestinataireField = value;
                this.RaisePropertyChanged("PartDestinataire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Destinataire {
            get {
                return this.destinataireField;
            }
            set {
                this.destinataireField = value;
                this.RaisePropertyChanged("Destinataire");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10")]
    public partial class RacineObj : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int numRacineField;
        
        private string orgSaIrisField;
        
        private string orgSaBudField;
        
        private string libelleField;
        
        private string racineField;
        
        private string emailField;
        
        private string motCleField;
        
        private bool crdField;
        
        private System.Nullable<byte> optionUprField;
        
        private System.Nullable<short> anneeField;
        
        private string modificationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int NumRacine {
            get {
                return this.numRacineField;
            }
            set {
                this.numRacineField = value;
                this.RaisePropertyChanged("NumRacine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrgSaIris {
            get {
                return this.orgSaIrisField;
            }
            set {
                this.orgSaIrisField = value;
                this.RaisePropertyChanged("OrgSaIris");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OrgSaBud {
            get {
                return this.orgSaBudField;
            }
            set {
                this.orgSaBudField = value;
                this.RaisePropertyChanged("OrgSaBud");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Libelle {
            get {
                return this.libelleField;
            }
            set {
                this.libelleField = value;
                this.RaisePropertyChanged("Libelle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Racine {
            get {
                return this.racineField;
            }
            set {
                this.racineField = value;
                this.RaisePropertyChanged("Racine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string MotCle {
            get {
                return this.motCleField;
            }
            set {
                this.motCleField = value;
                this.RaisePropertyChanged("MotCle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool Crd {
            get {
                return this.crdField;
            }
            set {
                this.crdField = value;
                this.RaisePropertyChanged("Crd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<byte> OptionUpr {
            get {
                return this.optionUprField;
            }
            set {
                this.optionUprField = value;
                this.RaisePropertyChanged("OptionUpr");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<short> Annee {
            get {
                return this.anneeField;
            }
            set {
                this.anneeField = value;
                this.RaisePropertyChanged("Annee");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Modification {
            get {
                return this.modificationField;
            }
            set {
                this.modificationField = value;
                this.RaisePropertyChanged("Modification");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10")]
    public partial class AnnexeObj : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string numAnnexeField;
        
        private string numChronoField;
        
        private string descriptionField;
        
        private string fichierField;
        
        private string fichierSourceField;
        
        private System.Nullable<short> ordreField;
        
        private System.Nullable<System.DateTime> dateCreationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string NumAnnexe {
            get {
                return this.numAnnexeField;
            }
            set {
                this.numAnnexeField = value;
                this.RaisePropertyChanged("NumAnnexe");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NumChrono {
            get {
                return this.numChronoField;
            }
            set {
                this.numChronoField = value;
                this.RaisePropertyChanged("NumChrono");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Fichier {
            get {
                return this.fichierField;
            }
            set {
                this.fichierField = value;
                this.RaisePropertyChanged("Fichier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FichierSource {
            get {
                return this.fichierSourceField;
            }
            set {
                this.fichierSourceField = value;
                this.RaisePropertyChanged("FichierSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public System.Nullable<short> Ordre {
            get {
                return this.ordreField;
            }
            set {
                this.ordreField = value;
                this.RaisePropertyChanged("Ordre");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> DateCreation {
            get {
                return this.dateCreationField;
            }
            set {
                this.dateCreationField = value;
                this.RaisePropertyChanged("DateCreation");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListeChrono", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public partial class ListeChronoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=0)]
        public string filtre;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> nbReponseMax;
        
        public ListeChronoRequest() {
        }
        
        public ListeChronoRequest(string filtre, System.Nullable<int> nbReponseMax) {
            this.filtre = filtre;
            this.nbReponseMax = nbReponseMax;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListeChronoResponse", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public partial class ListeChronoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=0)]
        public System.Data.DataSet ListeChronoResult;
        
        public ListeChronoResponse() {
        }
        
        public ListeChronoResponse(System.Data.DataSet ListeChronoResult) {
            this.ListeChronoResult = ListeChronoResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListeChronoPourBO", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public partial class GetListeChronoPourBORequest {
        
        public GetListeChronoPourBORequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListeChronoPourBOResponse", WrapperNamespace="http://www.belnotix.com/services/chrono/chrono/2009/10", IsWrapped=true)]
    public partial class GetListeChronoPourBOResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.belnotix.com/services/chrono/chrono/2009/10", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] GetListeChronoPourBOResult;
        
        public GetListeChronoPourBOResponse() {
        }
        
        public GetListeChronoPourBOResponse(string[][] GetListeChronoPourBOResult) {
            this.GetListeChronoPourBOResult = GetListeChronoPourBOResult;
        }
    }
}

#pragma warning restore 1591
