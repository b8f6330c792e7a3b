/*
 * Keeps the Synchro application's shared state as static data: the list of applications, the
 * canevas lists to import, export and save, and per-application counts. ChargerListeApplication is
 * meant to run first: it gets the applications from the web service, sets the day limits and
 * creates the count keys that the counting methods index into. The import list comes from the
 * service over a window around today, and filtering and counting then narrow it with
 * NombreJoursFiltre. The export and save lists are built per application through cCanevasLocal and
 * sorted by intervention date. Lazily cached properties hold the network description, the employee
 * identity and the service client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Windows;

using Belnotix.Synchro.ServiceReferenceSynchro;
using Belnotix.Synchro.Bibli;
using System.Reflection;
using System.IO;
using Belnotix.Classes;
using Belnotix.Classes.Parametres;
using Application = Belnotix.Synchro.Bibli.Application;

namespace Belnotix.Synchro
{
    public static class Parametres
    {

        /// <summary>
        /// Nombre maximum de jour mis en disposition sur serveur après la date d'intervention (source WEBSERVICE)
        /// </summary>
        private static int _NombreJoursMax = 30;
        /// <summary>
        /// Nombre de jours mutable pour l'affichage (min = 1 et max = WEBSERVICE.NbJour)
        /// </summary>
        private static int _NombreJoursFiltre = 10;
        /// <summary>
        /// Nombre maximum de jour mis en disposition sur serveur après la date d'intervention (source WEBSERVICE)
        /// </summary>
        public static int NombreJoursMax { get { return _NombreJoursMax; } }
        /// <summary>
        /// Nombre de jours mutable pour l'affichage (min = 1 et max = WEBSERVICE.NbJour)
        /// </summary>
        public static int NombreJoursFiltre {
            // The setter clamps from one side only, depending on direction. With a maximum of 30
            // and a current value of 10, setting 45 gives 30 and setting -3 gives 1. A rise is
            // capped by _NombreJoursMax and a fall is floored at 1.
            get { return _NombreJoursFiltre; }
            set {
                if(value > _NombreJoursFiltre)
                {
                    _NombreJoursFiltre = Math.Min(value, _NombreJoursMax);
                }
                else
                {
                    _NombreJoursFiltre = Math.Max(value, 1);
                }
                // Recounts the imports per application so that NombreCanevasImportAppli matches
                // the new day window.
                CompterCanevasImportAppli();
            } 
        }
        /// <summary>
        /// Collection des application traitées par Synchro
        /// </summary>
        private static List<Application> _CollectionApplications = new List<Application>();
        /// <summary>
        /// Collection des application traitées par Synchro
        /// </summary>
        public static List<Application> CollectionApplications { get { return _CollectionApplications; } }
        /// <summary>
        /// Collection des canevas à importer
        /// </summary>
        private static List<Canevas> _CollectionCanevasImport = new List<Canevas>();
        /// <summary>
        /// Collection des canevas à importer
        /// </summary>
        public static List<Canevas> CollectionCanevasImport { get { return _CollectionCanevasImport; } }
        /// <summary>
        /// Collection des canevas à exporter
        /// </summary>
        private static List<Canevas> _CollectionCanevasExport = new List<Canevas>();
        /// <summary>
        /// Collection des canevas à exporter
        /// </summary>
        public static List<Canevas> CollectionCanevasExport { get { return _CollectionCanevasExport; } }
        /// <summary>
        /// Collection des canevas à sauvegarder
        /// </summary>
        private static List<Canevas> _CollectionCanevasSauvegarde = new List<Canevas>();
        /// <summary>
        /// Collection des canevas à sauvegarder
        /// </summary>
        public static List<Canevas> CollectionCanevasSauvegarde { get { return _CollectionCanevasSauvegarde; } }
        /// <summary>
        /// Nombre de canevas import par application
        /// </summary>
        private static Dictionary<string, int> _NombreCanevasImportAppli = new Dictionary<string, int>();
        /// <summary>
        /// Nombre de canevas import par application
        /// </summary>
        public static Dictionary<string, int> NombreCanevasImportAppli { get { return _NombreCanevasImportAppli; } }
        /// <summary>
        /// Nombre de canevas export par application
        /// </summary>
        private static Dictionary<string, int> _NombreCanevasExportAppli = new Dictionary<string, int>();
        /// <summary>
        /// Nombre de canevas export par application
        /// </summary>
        public static Dictionary<string, int> NombreCanevasExportAppli { get { return _NombreCanevasExportAppli; } }

        /// <summary>
        /// Version de l'application Synchro
        /// </summary>
        private static string _AppliSynchroVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Version de l'application Synchro
        /// </summary>
        public static string AppliSynchroVersion { get { return _AppliSynchroVersion; } }
        /// <summary>
        /// Nom de l'application Synchro
        /// </summary>
        private static string _AppliSynchroNom = Assembly.GetExecutingAssembly().GetName().Name;
        /// <summary>
        /// Nom de l'application Synchro
        /// </summary>
        public static string AppliSynchroNom { get { return _AppliSynchroNom; } }
        /// <summary>
        /// Libellé de l'application Synchro
        /// </summary>
        private static string _AppliSynchroLibelle = Properties.Resources.TitreAppliSynchronisation;
        /// <summary>
        /// Libellé de l'application Synchro
        /// </summary>
        public static string AppliSynchroLibelle { get { return _AppliSynchroLibelle; } }
        /// <summary>
        /// Type Interface réseau utilisée
        /// </summary>
        private static string _NetworkInterface;

        /// <summary>
        /// Interface réseau utilisée
        /// </summary>
        public static string NetworkInterface
        {
            get
            {
                // The description is built once and then cached. Any non-blank result stays
                // cached, including the two error messages, so the interfaces are never queried
                // again after the first read.
                if (string.IsNullOrWhiteSpace(_NetworkInterface))
                {
                    System.Net.NetworkInformation.NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                    if (networkInterfaces == null || networkInterfaces.Length < 1)
                    {
                        _NetworkInterface = "Interface réseau non trouvée";
                    }
                    else
                    {
                        // Only interfaces whose operational status is Up are considered from here
                        // on.
                        IEnumerable<System.Net.NetworkInformation.NetworkInterface> ifaces = networkInterfaces.Where(i => i.OperationalStatus == OperationalStatus.Up);
                        if (ifaces == null || ifaces.Count() < 1)
                        {
                            _NetworkInterface = "Aucune interface réseau active";
                        }
                        else
                        {
                            string iface;
                            long speed;
                            // Ethernet, Wi-Fi and PPP interfaces take priority, and the first of
                            // them supplies both the type and the speed shown.
                            IEnumerable<System.Net.NetworkInformation.NetworkInterface> ifacesType = ifaces.Where(i => i.NetworkInterfaceType == NetworkInterfaceType.Ethernet || i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || i.NetworkInterfaceType == NetworkInterfaceType.Ppp);
                            if (ifacesType != null && ifacesType.Count() > 0)
                            {
                                System.Net.NetworkInformation.NetworkInterface iface_active = ifacesType.First();
                                iface = iface_active.NetworkInterfaceType.ToString();
                                speed = iface_active.Speed;
                            }
                            else
                            {
                                // When none of the preferred types is up, the distinct types of
                                // all active interfaces are joined with "/", and the lowest speed
                                // among them is shown.
                                iface = string.Join("/", ifaces.Select(i => i.NetworkInterfaceType.ToString()).Distinct().ToArray());
                                speed = ifaces.Min(i => i.Speed);
                            }

                            // Speed is in bits per second and is divided by 1000 at most three
                            // times. For example, 100000000 becomes 100000 kbit/s, then 100
                            // Mbit/s, and prints as "Ethernet 100.0 Mbit/s" using the current
                            // culture's separators.
                            decimal speedValue = speed;
                            string speedPrint = "bit/s";
                            if (speedValue >= 1000)
                            {
                                speedValue = speedValue / 1000;
                                speedPrint = "kbit/s";
                                if (speedValue >= 1000)
                                {
                                    speedValue = speedValue / 1000;
                                    speedPrint = "Mbit/s";
                                    if (speedValue >= 1000)
                                    {
                                        speedValue = speedValue / 1000;
                                        speedPrint = "Gbit/s";
                                    }
                                }
                            }

                            _NetworkInterface = string.Format("{0} {1} {2}", iface, speedValue.ToString("#,#.0#"), speedPrint);
                        }
                    }

                }

                return _NetworkInterface;
            }
        }

        /// <summary>
        /// Cached employee number, filled together with _OrgSa by the CodeSalarie getter.
        /// </summary>
        private static string _CodeSalarie = null;
        public static string CodeSalarie
        {
            get
            {
                // The lookup runs while either cached value is null. When no actor is found,
                // nothing is set, so the lookup repeats on the next read. When it throws, both
                // values become empty strings, which stops further lookups.
                if (_CodeSalarie == null || _OrgSa == null)
                {
                    try
                    {
                        ActeurBelnotix acteur = ActeurBelnotix.SelectIdentiteReseau(Environment.UserDomainName, Environment.UserName);
                        if (acteur != null)
                        {
                            _CodeSalarie = acteur.NumeroOrdre;
                            _OrgSa = acteur.OrgSa;
                        }
                    }
                    catch
                    {
                        _CodeSalarie = string.Empty;
                        _OrgSa = string.Empty;
                    }
                }

                return _CodeSalarie;
            }
        }

        /// <summary>
        /// Filled only as a side effect of reading CodeSalarie.
        /// </summary>
        private static string _OrgSa = null;
        public static string OrgSa
        {
            get
            {
                // Reading CodeSalarie is what triggers the lookup that fills _OrgSa; the local
                // variable itself is not used.
                string num = CodeSalarie;
                return _OrgSa;
            }
        }

        /// <summary>
        /// Service client created on first use and then shared by every call in this class.
        /// </summary>
        private static ServiceSyncClient _ServiceWeb = null;
        internal static ServiceSyncClient ServiceWeb
        {
            get
            {
                // The endpoint address comes from Configuration.LireParametre, which is also given
                // a default URL for the service.
                if (_ServiceWeb == null)
                {
                    _ServiceWeb = new ServiceSyncClient();
                    string serviceSynchro = Configuration.LireParametre("urlStrings", "Synchro.ServiceSync", "urlString", @"https://sync-service.example/ServiceSync.svc");
                    _ServiceWeb.Endpoint.Address = new EndpointAddress(serviceSynchro);
                }

                return _ServiceWeb;
            }
        }

        /// <summary>
        /// Returns the number of applications kept, or -1 when the service call or processing of
        /// any application throws.
        /// </summary>
        public static int ChargerListeApplication()
        {
            int nbRetour = -1;
            try
            {
                Application[] applis = ServiceWeb.LireListeApplications();
                // The filter is reset to 0 and raised to the largest NbJourSynchro. The maximum is
                // only ever raised, starting from its current value. With NbJourSynchro values 7
                // and 14 the filter becomes 14. With NbJourPlanif values 20 and 45 the maximum
                // becomes 45. When no applications are returned, the filter stays 0. The
                // assignment writes the field directly, so the setter's clamping does not apply.
                _NombreJoursFiltre = 0;
                // A new list replaces the old one, so references obtained earlier from
                // CollectionApplications keep the previous content.
                _CollectionApplications = new List<Application>();
                Parametre cParam = new Parametre();
                applis.ToList().ForEach(a =>
                 {
                     _NombreJoursFiltre = Math.Max(_NombreJoursFiltre, a.NbJourSynchro);
                     _NombreJoursMax = Math.Max(_NombreJoursMax, a.NbJourPlanif);

                     // The placeholder is first resolved to the x86 program files folder. If that
                     // file does not exist, it is resolved to the regular program files folder. If
                     // that file does not exist either, a literal path is used.
                     string dllpath = a.DllChemin.Replace("<ProgramFilesX86>", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
                     if (!String.IsNullOrWhiteSpace(dllpath) && !File.Exists(dllpath))
                     {
                         dllpath = a.DllChemin.Replace("<ProgramFilesX86>", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                         if (!String.IsNullOrWhiteSpace(dllpath) && !File.Exists(dllpath))
                         {
                             dllpath = a.DllChemin.Replace("<ProgramFilesX86>", @"C:\Program Files");
                         }
                     }
                     a.DllChemin = dllpath;
                     // Only applications whose DLL file exists are kept for synchronization.
                     if (!String.IsNullOrWhiteSpace(a.DllChemin) && File.Exists(a.DllChemin))
                     {
                         _CollectionApplications.Add(a);
                     }

                     // Count keys are added for every returned application, including ones dropped
                     // above. The dictionaries are not cleared here, so a name that is already a
                     // key makes Add throw, and the catch below turns that into a message box and
                     // -1.
                     _NombreCanevasImportAppli.Add(a.NomAppli, 0);
                     _NombreCanevasExportAppli.Add(a.NomAppli, 0);
                     // The centralised printing flag is true when the current-user parameter is
                     // set either for the full name or for the name with "RAPSO" removed.
                     a.EditiqueCentralise = cParam.GetEditiqueCentralise_byCurrentUser(a.NomAppli) || cParam.GetEditiqueCentralise_byCurrentUser(a.NomAppli.Replace("RAPSO", ""));
                 });
                nbRetour = _CollectionApplications.Count;
            }
            catch (Exception e)
            {
                // The error is shown to the user rather than rethrown, and -1 signals the failure
                // to the caller.
                MessageBox.Show(e.Message);
                nbRetour = -1;
            }

            return nbRetour;
        }

        // ================================================================================
        // Selectionne les applications traitee par Synchro selon critere context
        // context : IMPORT, EXPORT
        // ================================================================================
        public static void SelectApplication(String context, String nomAppli, bool select)
        {
            // The name must match exactly, case-sensitively. When no loaded application matches,
            // the call does nothing.
            var appli = _CollectionApplications.AsParallel().Where(app => app.NomAppli.Equals(nomAppli)).FirstOrDefault();

            if (appli != null)
            {
                // Any context other than exactly "IMPORT" sets the export selection.
                if (context.Equals("IMPORT"))
                {
                    appli.SelectImport = select;
                }
                else
                {
                    appli.SelectExport = select;
                }
            }
        }

        /// <summary>
        /// Reads the export rule for one application from the XML configuration through a new
        /// ConfigXml each time.
        /// </summary>
        public static int GetParamRegleExport(String nomAppli)
        {
            ConfigXml parametreXML = new ConfigXml();
            int regle = parametreXML.LireRegleExport(nomAppli);

            return regle;
        }

        /// <summary>
        /// Returns exactly the same value as GetParamRegleExport.
        /// </summary>
        public static int GetParamRegleExportTxt(String nomAppli)
        {
            int regle = GetParamRegleExport(nomAppli);
            return regle;
        }

        /// <summary>
        /// Returns whatever EcrireRegleExport reports for the write.
        /// </summary>
        public static Boolean SetParamRegleExport(String nomAppli, int regle)
        {
            ConfigXml parametreXML = new ConfigXml();
            Boolean record = parametreXML.EcrireRegleExport(nomAppli, regle);

            return record;
        }

        // ================================================================================
        // Charge la liste des canevas a importer
        // ================================================================================
        public static int ChargerListeCanevasImport(int nbJour)
        {
            int nbRetour = -1;

            // The list is replaced before the call, so a failure leaves it empty rather than
            // stale.
            _CollectionCanevasImport = new List<Canevas>();
            try
            {
                // Asks for canevas of every loaded application between today minus nbJour and
                // today plus nbJour, both at midnight. With nbJour 10 on the 15th, the range runs
                // from the 5th to the 25th.
                Canevas[] collection = ServiceWeb.LireListeCanevasImport(Environment.UserDomainName, Environment.UserName, _CollectionApplications.AsParallel().Select(a => a.NomAppli).ToArray(), DateTime.Now.Date.AddDays(-nbJour), DateTime.Now.Date.AddDays(nbJour));
                collection.ToList().ForEach(c => _CollectionCanevasImport.Add(c));
                nbRetour = _CollectionCanevasImport.Count;
                // Counting uses _NombreJoursFiltre, not nbJour, so the counts can cover a narrower
                // window than the list loaded.
                CompterCanevasImportAppli();
            }
            catch
            {
                nbRetour = -1;
                _CollectionCanevasImport = new List<Canevas>();
            }

            return nbRetour;
        }

        // ================================================================================
        // Filtre la liste des canevas à importe
        // ================================================================================
        public static List<Canevas> FiltrerCanevasImport()
        {
            // Keeps canevas of import-selected applications whose DateDebutSuivante lies within
            // ±_NombreJoursFiltre days of today, with both bounds inclusive.
            String[] Applis = _CollectionApplications.Where(a1 => a1.SelectImport).Select(a2 => a2.NomAppli).ToArray<String>();
            DateTime debut = DateTime.Now.Date.AddDays(-_NombreJoursFiltre);
            DateTime fin = DateTime.Now.Date.AddDays(_NombreJoursFiltre);
            var collection = _CollectionCanevasImport.Where(c => Applis.Contains(c.NomAppli) && c.DateDebutSuivante >= debut && c.DateDebutSuivante <= fin);

            List<Canevas> list;
            if (collection != null)
            {
                list = collection.ToList();
            }
            else
            {
                list = new List<Canevas>();
            }

            return list;
        }

        // ================================================================================
        // Recalcule le nombre de canevas par application (IMPORT)
        // ================================================================================
        private static void CompterCanevasImportAppli()
        {
            DateTime debut = DateTime.Now.Date.AddDays(-_NombreJoursFiltre);
            DateTime fin = DateTime.Now.Date.AddDays(_NombreJoursFiltre);
            // Every key is reset to 0 before counting. Each counted canevas's NomAppli must
            // already be a key, added by ChargerListeApplication, because the += indexer throws
            // for a missing key.
            _NombreCanevasImportAppli.Keys.ToList().ForEach(kvp => _NombreCanevasImportAppli[kvp] = 0);
            var collection = _CollectionCanevasImport.Where(c => c.DateDebutSuivante >= debut && c.DateDebutSuivante <= fin);
            if (collection != null)
            {
                collection.ToList().ForEach(app => _NombreCanevasImportAppli[app.NomAppli] += 1);
            }
        }

        /// <summary>
        /// Builds the export list application by application. A failure for one application is
        /// shown and skipped so that the others still load. The result is then sorted and counted,
        /// and the method returns the total.
        /// </summary>
        public static int ChargerListeCanevasExport()
        {
            _CollectionCanevasExport = new List<Canevas>();
            _CollectionApplications.ForEach(app =>
            {
                try
                {

                    cCanevasLocal canevasLocal = new cCanevasLocal();
                    List<Canevas> appli_export = canevasLocal.SelectExport(app);
                    if (appli_export.Count > 0)
                    {
                        _CollectionCanevasExport.AddRange(appli_export);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            });
            // Sorting by intervention date keeps the original order for equal dates, since OrderBy
            // is stable.
            _CollectionCanevasExport = _CollectionCanevasExport.OrderBy(c => c.Local_DateIntervention).ToList();
            int nb = _CollectionCanevasExport.Count;

            // Refreshes NombreCanevasExportAppli from the new list.
            CompterCanevasExportAppli();

            return nb;
        }

        public static List<Canevas> FiltrerCanevasExport()
        {
            String[] Applis = _CollectionApplications.Where(a1 => a1.SelectExport).Select(a2 => a2.NomAppli).ToArray<String>();
            // Unlike the import filter, no date window applies here; only the application
            // selection matters.
            var collection = _CollectionCanevasExport.Where(c => Applis.Contains(c.NomAppli));

            List<Canevas> list;
            if (collection != null)
            {
                list = collection.ToList();
            }
            else
            {
                list = new List<Canevas>();
            }

            return list;
        }

        // ================================================================================
        // Recalcule le nombre de canevas sauvegarde par application (Export)
        // ================================================================================
        private static void CompterCanevasExportAppli()
        {
            // The reset iterates the import dictionary's keys. This covers the export dictionary
            // because ChargerListeApplication adds the same names to both. Each export canevas's
            // NomAppli must be one of those keys.
            _NombreCanevasImportAppli.Keys.ToList().ForEach(kvp => _NombreCanevasExportAppli[kvp] = 0);
            if (_CollectionCanevasExport.Count > 0)
            {
                _CollectionCanevasExport.ForEach(c => _NombreCanevasExportAppli[c.NomAppli] += 1);
            }
        }

        /// <summary>
        /// Rebuilds the save list on each call rather than filtering a stored one.
        /// </summary>
        public static List<Canevas> FiltrerCanevasSauvegarder()
        {
            _CollectionCanevasSauvegarde = new List<Canevas>();
            // Only applications marked for saving that also have a non-blank LocalR4_Sauvegarde
            // path are queried.
            _CollectionApplications.Where(app => app.SelectSauvegarde && !String.IsNullOrWhiteSpace(app.LocalR4_Sauvegarde)).ToList().ForEach(app =>
            {
                try
                {
                    cCanevasLocal canevasLocal = new cCanevasLocal();
                    List<Canevas> appli_sauvegarder = canevasLocal.SelectSauvegarde(app);
                    if (appli_sauvegarder.Count > 0)
                    {
                        _CollectionCanevasSauvegarde.AddRange(appli_sauvegarder);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            });
            // Returns the stored list itself, so changes made by the caller also show in
            // CollectionCanevasSauvegarde.
            _CollectionCanevasSauvegarde = _CollectionCanevasSauvegarde.OrderBy(c => c.Local_DateIntervention).ToList();

            return _CollectionCanevasSauvegarde;
        }

        /// <summary>
        /// Reads the display zoom from the XML configuration.
        /// </summary>
        public static double GetParamZoom()
        {
            ConfigXml parametreXML = new ConfigXml();
            double zoom = parametreXML.LireZoom();

            return zoom;
        }

        /// <summary>
        /// Returns false unless EcrireZoom reports that the value was written.
        /// </summary>
        public static bool SetParamZoom(double zoom)
        {
            bool record = false;
            ConfigXml parametreXML = new ConfigXml();
            record = parametreXML.EcrireZoom(zoom);

            return record;
        }
    }
}
