using System.CodeDom.Compiler;
using System.ServiceModel;
using Belnotix.Synchro.Bibli;

namespace Belnotix.Synchro.ServiceReferenceSynchro
{

    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "ServiceReferenceSynchro.IServiceSync")]
    public interface IServiceSync
    {
        [OperationContractAttribute(Action = "http://tempuri.org/IServiceSync/LireListeApplications", ReplyAction = "http://tempuri.org/IServiceSync/LireListeApplicationsResponse")]
        Application[] LireListeApplications();

        [OperationContractAttribute(Action = "http://tempuri.org/IServiceSync/LireListeCanevasImport", ReplyAction = "http://tempuri.org/IServiceSync/LireListeCanevasImportResponse")]
        Canevas[] LireListeCanevasImport(string userDomainName, string userName, string[] listeApplications, System.DateTime debut, System.DateTime fin);

        [OperationContractAttribute(IsOneWay = true, Action = "http://tempuri.org/IServiceSync/Tracer")]
        void Tracer(Journal infoJournal);

        [OperationContractAttribute(Action = "http://tempuri.org/IServiceSync/SetCanevasPris", ReplyAction = "http://tempuri.org/IServiceSync/SetCanevasPrisResponse")]
        void SetCanevasPris(string nomAppli, string numCanevas);

        [OperationContractAttribute(Action = "http://tempuri.org/IServiceSync/Version", ReplyAction = "http://tempuri.org/IServiceSync/VersionResponse")]
        string Version();
    }
}
