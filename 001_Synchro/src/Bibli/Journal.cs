/*
 * Holds one journal trace as a data contract: all eighteen properties are marked [DataMember], so
 * DataContractSerializer carries every one of them, and the class has no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Belnotix.Synchro.Bibli
{
    /// <summary>
    /// Trace du journal de Belnotix Synchro (contrat de données du service IServiceSync)
    /// </summary>
    [DataContract]
    public class Journal
    {
        [DataMember] public DateTime DateLog { get; set; }
        [DataMember] public string MachineName { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public Guid Session { get; set; }
        [DataMember] public string Action { get; set; }
        [DataMember] public int Ordre { get; set; }
        /// <summary>
        /// Duree is nullable, so an entry can be sent without a duration, and such an entry
        /// serializes as nil rather than as zero.
        /// </summary>
        [DataMember] public long? Duree { get; set; }
        [DataMember] public string NomAppli { get; set; }
        [DataMember] public string NumCanevas { get; set; }
        [DataMember] public string Commentaire { get; set; }
        [DataMember] public string RegleExport { get; set; }
        [DataMember] public string VersionDll { get; set; }
        [DataMember] public string CodeSalarie { get; set; }
        [DataMember] public string OrgSa { get; set; }
        [DataMember] public int NbJourSynchro { get; set; }
        [DataMember] public string VersionSynchro { get; set; }
        [DataMember] public string VersionOS { get; set; }
        [DataMember] public string NetworkInterface { get; set; }
    }
}
