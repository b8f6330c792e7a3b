namespace Belnotix.Synchro.WS_Chrono
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;


    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://www.belnotix.com/services/chrono/chrono/2009/10", ConfigurationName = "WS_Chrono.ChronoSoap")]
    public interface ChronoSoap
    {

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/HelloWorld", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string HelloWorld();

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/DossierHorsAtlasValider", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool DossierHorsAtlasValider(string nomAppli, string orgSaBud, string dossier);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/Version", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string Version();

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/LireChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet LireChrono(string numChrono);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/LireChronoObj", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        ChronoObj LireChronoObj(string numChrono, bool complet);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetEtatChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        short GetEtatChrono(string numChrono);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/UpdateChronoByXml", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string UpdateChronoByXml(string chronoXml);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/UpdateChronoObj", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool UpdateChronoObj(ref ChronoObj chrono, out string message);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/NewChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool NewChrono(ref ChronoObj chrono, out string message);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/ListeChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        ListeChronoResponse ListeChrono(ListeChronoRequest request);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourPublication", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeBonPourPublication(string listeAgences, string listeRacines);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourPublication2", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeBonPourPublication2(string serveurCollecte);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeNonPublies", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeNonPublies(string listeAgences, string listeRacines);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeNonPublies2", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeNonPublies2(string serveurCollecte);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourUpr", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeBonPourUpr(string listeAgences, string listeRacines);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeBonPourUpr2", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeBonPourUpr2(string serveurCollecte);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeReexpedier", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeReexpedier(string listeAgences, string listeRacines);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeReexpedier2", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeReexpedier2(string serveurCollecte);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeSupprimer", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeSupprimer(string listeAgences, string listeRacines);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeSupprimer2", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet GetListeSupprimer2(string serveurCollecte);

        [OperationContractAttribute(IsOneWay = true, Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/RequeteChronoOneWay")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void RequeteChronoOneWay(string requete);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/RequeteChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        System.Data.DataSet RequeteChrono(string requete, string alias);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatChrono", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetEtatChrono(string numChrono, int etat);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatChronoEdition", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetEtatChronoEdition(string numChrono, int etat, System.DateTime dateEdition);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatUpr", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetEtatUpr(string numChrono, int etat, string commentaire);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetEtatDiffSPRD", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetEtatDiffSPRD(string numChrono, int etat);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetReexpedition", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetReexpedition(string numChrono, int etat);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/SetRetourAvantage", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool SetRetourAvantage(string numChrono, decimal agPdfTaille, int agStatutTransfert, int agStatutDiffRct, int agStatutDiffExtranet);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetNbAValider", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int GetNbAValider(string codeAuteur);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetNbRapport", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int GetNbRapport(string codeAuteur, System.DateTime dateDebut);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/ChercherRacine", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        RacineObj[] ChercherRacine(string racine, string agence);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetListeChronoPourBO", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        GetListeChronoPourBOResponse GetListeChronoPourBO(GetListeChronoPourBORequest request);

        [OperationContractAttribute(Action = "http://www.belnotix.com/services/chrono/chrono/2009/10/GetNavettes", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool GetNavettes(out string navetteChronno, out string navetteAnnexes, string numChrono);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ChronoSoapClient : System.ServiceModel.ClientBase<ChronoSoap>, ChronoSoap
    {
        public ChronoSoapClient()
        {
        }

        public ChronoSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ChronoSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ChronoSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ChronoSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string HelloWorld()
        {
            return base.Channel.HelloWorld();
        }

        public bool DossierHorsAtlasValider(string nomAppli, string orgSaBud, string dossier)
        {
            return base.Channel.DossierHorsAtlasValider(nomAppli, orgSaBud, dossier);
        }

        public string Version()
        {
            return base.Channel.Version();
        }

        public System.Data.DataSet LireChrono(string numChrono)
        {
            return base.Channel.LireChrono(numChrono);
        }

        public ChronoObj LireChronoObj(string numChrono, bool complet)
        {
            return base.Channel.LireChronoObj(numChrono, complet);
        }

        public short GetEtatChrono(string numChrono)
        {
            return base.Channel.GetEtatChrono(numChrono);
        }

        public string UpdateChronoByXml(string chronoXml)
        {
            return base.Channel.UpdateChronoByXml(chronoXml);
        }

        public bool UpdateChronoObj(ref ChronoObj chrono, out string message)
        {
            return base.Channel.UpdateChronoObj(ref chrono, out message);
        }

        public bool NewChrono(ref ChronoObj chrono, out string message)
        {
            return base.Channel.NewChrono(ref chrono, out message);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListeChronoResponse ChronoSoap.ListeChrono(ListeChronoRequest request)
        {
            return base.Channel.ListeChrono(request);
        }

        public System.Data.DataSet ListeChrono(string filtre, System.Nullable<int> nbReponseMax)
        {
            ListeChronoRequest inValue = new ListeChronoRequest();
            inValue.filtre = filtre;
            inValue.nbReponseMax = nbReponseMax;
            ListeChronoResponse retVal = ((ChronoSoap)(this)).ListeChrono(inValue);
            return retVal.ListeChronoResult;
        }

        public System.Data.DataSet GetListeBonPourPublication(string listeAgences, string listeRacines)
        {
            return base.Channel.GetListeBonPourPublication(listeAgences, listeRacines);
        }

        public System.Data.DataSet GetListeBonPourPublication2(string serveurCollecte)
        {
            return base.Channel.GetListeBonPourPublication2(serveurCollecte);
        }

        public System.Data.DataSet GetListeNonPublies(string listeAgences, string listeRacines)
        {
            return base.Channel.GetListeNonPublies(listeAgences, listeRacines);
        }

        public System.Data.DataSet GetListeNonPublies2(string serveurCollecte)
        {
            return base.Channel.GetListeNonPublies2(serveurCollecte);
        }

        public System.Data.DataSet GetListeBonPourUpr(string listeAgences, string listeRacines)
        {
            return base.Channel.GetListeBonPourUpr(listeAgences, listeRacines);
        }

        public System.Data.DataSet GetListeBonPourUpr2(string serveurCollecte)
        {
            return base.Channel.GetListeBonPourUpr2(serveurCollecte);
        }

        public System.Data.DataSet GetListeReexpedier(string listeAgences, string listeRacines)
        {
            return base.Channel.GetListeReexpedier(listeAgences, listeRacines);
        }

        public System.Data.DataSet GetListeReexpedier2(string serveurCollecte)
        {
            return base.Channel.GetListeReexpedier2(serveurCollecte);
        }

        public System.Data.DataSet GetListeSupprimer(string listeAgences, string listeRacines)
        {
            return base.Channel.GetListeSupprimer(listeAgences, listeRacines);
        }

        public System.Data.DataSet GetListeSupprimer2(string serveurCollecte)
        {
            return base.Channel.GetListeSupprimer2(serveurCollecte);
        }

        public void RequeteChronoOneWay(string requete)
        {
            base.Channel.RequeteChronoOneWay(requete);
        }

        public System.Data.DataSet RequeteChrono(string requete, string alias)
        {
            return base.Channel.RequeteChrono(requete, alias);
        }

        public bool SetEtatChrono(string numChrono, int etat)
        {
            return base.Channel.SetEtatChrono(numChrono, etat);
        }

        public bool SetEtatChronoEdition(string numChrono, int etat, System.DateTime dateEdition)
        {
            return base.Channel.SetEtatChronoEdition(numChrono, etat, dateEdition);
        }

        public bool SetEtatUpr(string numChrono, int etat, string commentaire)
        {
            return base.Channel.SetEtatUpr(numChrono, etat, commentaire);
        }

        public bool SetEtatDiffSPRD(string numChrono, int etat)
        {
            return base.Channel.SetEtatDiffSPRD(numChrono, etat);
        }

        public bool SetReexpedition(string numChrono, int etat)
        {
            return base.Channel.SetReexpedition(numChrono, etat);
        }

        public bool SetRetourAvantage(string numChrono, decimal agPdfTaille, int agStatutTransfert, int agStatutDiffRct, int agStatutDiffExtranet)
        {
            return base.Channel.SetRetourAvantage(numChrono, agPdfTaille, agStatutTransfert, agStatutDiffRct, agStatutDiffExtranet);
        }

        public int GetNbAValider(string codeAuteur)
        {
            return base.Channel.GetNbAValider(codeAuteur);
        }

        public int GetNbRapport(string codeAuteur, System.DateTime dateDebut)
        {
            return base.Channel.GetNbRapport(codeAuteur, dateDebut);
        }

        public RacineObj[] ChercherRacine(string racine, string agence)
        {
            return base.Channel.ChercherRacine(racine, agence);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListeChronoPourBOResponse ChronoSoap.GetListeChronoPourBO(GetListeChronoPourBORequest request)
        {
            return base.Channel.GetListeChronoPourBO(request);
        }

        public string[][] GetListeChronoPourBO()
        {
            GetListeChronoPourBORequest inValue = new GetListeChronoPourBORequest();
            GetListeChronoPourBOResponse retVal = ((ChronoSoap)(this)).GetListeChronoPourBO(inValue);
            return retVal.GetListeChronoPourBOResult;
        }

        public bool GetNavettes(out string navetteChronno, out string navetteAnnexes, string numChrono)
        {
            return base.Channel.GetNavettes(out navetteChronno, out navetteAnnexes, numChrono);
        }
    }
}
