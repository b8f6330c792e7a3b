namespace Belnotix.Synchro.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belnotix.Synchro.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Add_NewFonce128 {
            get {
                object obj = ResourceManager.GetObject("Add_NewFonce128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ApplicationDefaut_128_128 {
            get {
                object obj = ResourceManager.GetObject("ApplicationDefaut_128_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminer.
        /// </summary>
        public static string Arreter {
            get {
                return ResourceManager.GetString("Arreter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CancelWhite128 {
            get {
                object obj = ResourceManager.GetObject("CancelWhite128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez la langue dans laquelle vous désirez travailler.
        /// </summary>
        public static string ChoisissezLangue {
            get {
                return ResourceManager.GetString("ChoisissezLangue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affaire.
        /// </summary>
        public static string ColonneAffaire {
            get {
                return ResourceManager.GetString("ColonneAffaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application.
        /// </summary>
        public static string ColonneApplication {
            get {
                return ResourceManager.GetString("ColonneApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas.
        /// </summary>
        public static string ColonneCanevas {
            get {
                return ResourceManager.GetString("ColonneCanevas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code.
        /// </summary>
        public static string ColonneCodeMission {
            get {
                return ResourceManager.GetString("ColonneCodeMission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        public static string ColonneDate {
            get {
                return ResourceManager.GetString("ColonneDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de début.
        /// </summary>
        public static string ColonneDateDebut {
            get {
                return ResourceManager.GetString("ColonneDateDebut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Descriptif.
        /// </summary>
        public static string ColonneDescription {
            get {
                return ResourceManager.GetString("ColonneDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etablissement.
        /// </summary>
        public static string ColonneEtablissement {
            get {
                return ResourceManager.GetString("ColonneEtablissement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervention.
        /// </summary>
        public static string ColonneIntervention {
            get {
                return ResourceManager.GetString("ColonneIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervention précedente.
        /// </summary>
        public static string ColonnePrecedenteInterv {
            get {
                return ResourceManager.GetString("ColonnePrecedenteInterv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        public static string ColonneVille {
            get {
                return ResourceManager.GetString("ColonneVille", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap croix_rouge_128x128 {
            get {
                object obj = ResourceManager.GetObject("croix_rouge_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Data_SynchronizeWhite128 {
            get {
                object obj = ResourceManager.GetObject("Data_SynchronizeWhite128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il faut définir au moins une règle d&apos;export.
        /// </summary>
        public static string DefinirReglesExport {
            get {
                return ResourceManager.GetString("DefinirReglesExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import.
        /// </summary>
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A chaque démarrage de l&apos;application Belnotix Synchro vous aurez l&apos;opportunité de choisir la langue dans laquelle vous désirez travaillar..
        /// </summary>
        public static string InfoModifLangue {
            get {
                return ResourceManager.GetString("InfoModifLangue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anglais.
        /// </summary>
        public static string LangueAnglais {
            get {
                return ResourceManager.GetString("LangueAnglais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Français.
        /// </summary>
        public static string LangueFrancais {
            get {
                return ResourceManager.GetString("LangueFrancais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Neerlandais.
        /// </summary>
        public static string LangueNeerlandais {
            get {
                return ResourceManager.GetString("LangueNeerlandais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap left_arrow_right_48 {
            get {
                object obj = ResourceManager.GetObject("left_arrow_right_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap MinusFonce128 {
            get {
                object obj = ResourceManager.GetObject("MinusFonce128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier.
        /// </summary>
        public static string ModifierLangue {
            get {
                return ResourceManager.GetString("ModifierLangue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NextFonce128 {
            get {
                object obj = ResourceManager.GetObject("NextFonce128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NextWhite128 {
            get {
                object obj = ResourceManager.GetObject("NextWhite128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas Import (lecture) :
        ///Nombre  de jours.
        /// </summary>
        public static string NombreJoursLimiteImport {
            get {
                return ResourceManager.GetString("NombreJoursLimiteImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Ok_Rond_128x128 {
            get {
                object obj = ResourceManager.GetObject("Ok_Rond_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string Parametres {
            get {
                return ResourceManager.GetString("Parametres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap PreviousWhite128 {
            get {
                object obj = ResourceManager.GetObject("PreviousWhite128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Proposer une nouvelle version de Belnotix Synchro.
        /// </summary>
        public static string ProposerNouvelleVersion {
            get {
                return ResourceManager.GetString("ProposerNouvelleVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quelle condition doivent vérifier les canevas à exporter.
        /// </summary>
        public static string QuelleConditionCanevasExport {
            get {
                return ResourceManager.GetString("QuelleConditionCanevasExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rafraîchir.
        /// </summary>
        public static string Recharger {
            get {
                return ResourceManager.GetString("Recharger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déclarer les applications auxquelles sera interfacée l&apos;application Belnotix Synchro.
        /// </summary>
        public static string RechercherApplications {
            get {
                return ResourceManager.GetString("RechercherApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas Export (écriture) :
        ///Toutes
        ///colonnes.
        /// </summary>
        public static string RechercherCanevasExport {
            get {
                return ResourceManager.GetString("RechercherCanevasExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas Import (lecture) :
        ///Interventions
        ///restant à saisir.
        /// </summary>
        public static string RechercherCanevasImport {
            get {
                return ResourceManager.GetString("RechercherCanevasImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas valide.
        /// </summary>
        public static string Regle1CanevasValide {
            get {
                return ResourceManager.GetString("Regle1CanevasValide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Canevas dernière version.
        /// </summary>
        public static string Regle1CanevasValide_Impose {
            get {
                return ResourceManager.GetString("Regle1CanevasValide_Impose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chronos identifiés.
        /// </summary>
        public static string Regle2ChronoIdentifie {
            get {
                return ResourceManager.GetString("Regle2ChronoIdentifie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport généré.
        /// </summary>
        public static string Regle3RapportPublie {
            get {
                return ResourceManager.GetString("Regle3RapportPublie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Condition d&apos;export des canevas.
        /// </summary>
        public static string RegleExportCanevas {
            get {
                return ResourceManager.GetString("RegleExportCanevas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ReloadFonce128 {
            get {
                object obj = ResourceManager.GetObject("ReloadFonce128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour.
        /// </summary>
        public static string Retour {
            get {
                return ResourceManager.GetString("Retour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchroniser.
        /// </summary>
        public static string Synchroniser {
            get {
                return ResourceManager.GetString("Synchroniser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronisation.
        /// </summary>
        public static string TitreAppliSynchronisation {
            get {
                return ResourceManager.GetString("TitreAppliSynchronisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Belnotix Synchro.
        /// </summary>
        public static string TitreFormLanguage {
            get {
                return ResourceManager.GetString("TitreFormLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres d&apos;utilisation de Belnotix Synchro.
        /// </summary>
        public static string TitreFormParametres {
            get {
                return ResourceManager.GetString("TitreFormParametres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version.
        /// </summary>
        public static string txtVersionAppli {
            get {
                return ResourceManager.GetString("txtVersionAppli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Update {
            get {
                object obj = ResourceManager.GetObject("Update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Icon similaire à (Icône).
        /// </summary>
        public static System.Drawing.Icon updateIco {
            get {
                object obj = ResourceManager.GetObject("updateIco", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérification en cours.
        /// </summary>
        public static string VerificationVersion {
            get {
                return ResourceManager.GetString("VerificationVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisez une version plus récente de l&apos;applicatif Belnotix Synchro.
        /// </summary>
        public static string VersionObsolete {
            get {
                return ResourceManager.GetString("VersionObsolete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap WarningColor128 {
            get {
                object obj = ResourceManager.GetObject("WarningColor128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
