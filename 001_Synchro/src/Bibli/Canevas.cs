using System;
using System.Runtime.Serialization;
using System.Windows;

namespace Belnotix.Synchro.Bibli
{
    /// <summary>
    /// Canevas (fichier de travail) d'une application métier (contrat de données du service IServiceSync)
    /// </summary>
    [DataContract]
    public class Canevas
    {
        [DataMember] public string NomAppli { get; set; }
        [DataMember] public string NumCanevas { get; set; }
        [DataMember] public string NumDossier { get; set; }
        [DataMember] public string NumIntervention { get; set; }
        [DataMember] public string Ville { get; set; }
        [DataMember] public string Defaut { get; set; }
        [DataMember] public DateTime DateDebutSuivante { get; set; }
        [DataMember] public bool F_Extrait { get; set; }

        /// <summary>Côté client : canevas lu dans la base locale de l'application, alerte affichée dans la liste</summary>
        public DateTime Local_DateIntervention { get; set; }
        public string Local_Description { get; set; }
        public string Local_NumChrono { get; set; }
        public Visibility Local_IsDefaut { get; set; }
    }
}
