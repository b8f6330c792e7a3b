/*
 * Client-side proxy for the synchronisation service. Each operation forwards its arguments
 * unchanged to the channel that ClientBase builds for IServiceSync, and returns that channel's
 * result as is. The constructors only pass their arguments to ClientBase to choose the endpoint
 * configuration, address or binding that channel uses.
 */
namespace Belnotix.Synchro.ServiceReferenceSynchro {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceSyncClient : System.ServiceModel.ClientBase<IServiceSync>, IServiceSync {
        
        /// <summary>
        /// Relies on the single IServiceSync endpoint declared in the application configuration.
        /// </summary>
        public ServiceSyncClient() {
        }
        
        public ServiceSyncClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// remoteAddress replaces the address written in the named endpoint configuration.
        /// </summary>
        public ServiceSyncClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSyncClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Binding and address come from code, so no endpoint configuration entry is needed.
        /// </summary>
        public ServiceSyncClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Belnotix.Synchro.Bibli.Application[] LireListeApplications() {
            return base.Channel.LireListeApplications();
        }
        
        /// <summary>
        /// The date range and the application names are sent unchanged; any filtering is done by
        /// the service.
        /// </summary>
        public Belnotix.Synchro.Bibli.Canevas[] LireListeCanevasImport(string userDomainName, string userName, string[] listeApplications, System.DateTime debut, System.DateTime fin) {
            return base.Channel.LireListeCanevasImport(userDomainName, userName, listeApplications, debut, fin);
        }
        
        public void Tracer(Belnotix.Synchro.Bibli.Journal infoJournal) {
            base.Channel.Tracer(infoJournal);
        }
        
        public void SetCanevasPris(string nomAppli, string numCanevas) {
            base.Channel.SetCanevasPris(nomAppli, numCanevas);
        }
        
        /// <summary>
        /// A service fault or a communication failure reaches the caller as an exception thrown by
        /// the channel.
        /// </summary>
        public string Version() {
            return base.Channel.Version();
        }
    }
}
