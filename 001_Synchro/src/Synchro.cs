/*
 * Runs one background synchronisation of canevas and journals every step to a web service. Run
 * calls Init, which builds the work list: exports first, then saves not already exported, then
 * imports not yet extracted. Run then walks that list, loading the business DLL whenever the
 * application changes, executing each action and marking successes through Parametres.ServiceWeb.
 * Progress goes through BW_Synchro.ReportProgress, so BW_Synchro must be set before Run. A stop
 * request, or any DLL load failure, turns every remaining canevas into a cancelled entry. At the
 * end, the stopped flag is set and FinRun is signalled. Start, Exit and TracerAppli journal a
 * separate application session that survives RAZ.
 */
using Belnotix.Synchro.Bibli;
using Belnotix.Synchro.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Belnotix.Synchro
{
    /// <summary>
    /// Assurer la gestion des traitements de fond de synchro
    /// </summary>
    public class Synchro
    {
        #region Gestion Singleton

        /// <summary>
        /// Objet singleton
        /// </summary>
        static Synchro instance = null;

        /// <summary>
        /// Synchronisation multithread
        /// </summary>
        static readonly object padlock = new object();

        private Synchro()
        {
        }

        /// <summary>
        /// Creates the instance lazily. Taking the lock on every read ensures two threads can never
        /// create two instances.
        /// </summary>
        public static Synchro Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new Synchro();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Méthode permettant la réinitialisation de l'instance
        /// </summary>
        internal static void RAZ()
        {
            lock (padlock)
            {
                if (instance != null)
                {
                    // Copies the application session id, start time and order counter into the new
                    // instance, so START/EXIT journal entries keep one session and continuous
                    // numbering while all synchronisation state is reset.
                    int ordre = instance._AppliOrdre;
                    Guid guid = instance._AppliSession;
                    DateTime start = instance._AppliStart;

                    instance = new Synchro();
                    instance._AppliOrdre = ordre;
                    instance._AppliSession = guid;
                    instance._AppliStart = start;
                }
            }
        }
        #endregion

        #region Gestion de l'arrêt et de la progression

        // Variables d'instance

        internal BackgroundWorker BW_Synchro;
        /// <summary>
        /// Both flags are read and set through _stopLock, so a Stop issued from another thread is
        /// seen by the worker loop in Run.
        /// </summary>
        bool _stopping = false;
        bool _stopped = false;
        int _PourcentProgression = 0;
        int _EtapeEnCours = 0;
        object _stopLock = new object();

        /// <summary>
        /// Signalled at the end of a run. Init replaces this event, so a handle taken before Run
        /// started is not the one that gets set.
        /// </summary>
        internal AutoResetEvent FinRun = new AutoResetEvent(false);

        /// <summary>
        /// L'adapter d'arrêt
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        internal bool Stopping
        {
            get
            {
                lock (_stopLock) { return _stopping; }
            }
        }

        /// <summary>
        /// L'adapter de l'arrêt
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        internal bool Stopped
        {
            get
            {
                lock (_stopLock) { return _stopped; }
            }
        }

        /// <summary>
        /// Procédure pour arrêter le chargement
        /// </summary>
        internal void Stop()
        {
            lock (_stopLock)
            {
                _stopping = true;
            }
        }

        /// <summary>
        /// Procédure pour stopper le chargement
        /// </summary>
        private void SetStopped()
        {
            lock (_stopLock)
            {
                _stopped = true;
            }
        }

        string _InfoProgression = string.Empty;
        internal string InfoProgression
        {
            get { return _InfoProgression; }
        }

        /// <summary>
        /// Step budget: two steps per canevas, one at its start and one at its end, or two at once
        /// when it is cancelled. Run resets the total to count × 2; for 3 canevas that is 6.
        /// </summary>
        int _EtapesTotal = 100;
        int _EtapeParCanevas = 2;
        #endregion

        #region RUN Synchro
        /// <summary>
        /// Lancer le travail Synchro
        /// </summary>
        public void Run()
        {
            _PourcentProgression = 0;

            EvenementProgression("Initialisation", 0);
            // Init clears _stopping, so a Stop issued before Run is forgotten. An empty work list
            // makes Init return false, and the stop that follows skips the whole body below.
            if (!Init())
            {
                Stop();
            }

            if (!Stopping)
            {
                Application AppliEnCours = null;
                string RegleExportAppli = string.Empty;
                string VersionDllMetier = string.Empty;
                string MessageErreur = string.Empty;
                string Commentaire = "FIN SYNCHRO";

                Stopwatch chronometre = new Stopwatch();
                chronometre.Start();
                try
                {
                    if (!Stopping)
                    {
                        // Unloads any business DLL still loaded before the first canevas.
                        DomainePrive.Unload();

                        //Fixer le nombre d'étape
                        _EtapesTotal = _ListeCanevas.Count * _EtapeParCanevas;

                        _ListeCanevas.ForEach(canevas =>
                        {
                            #region Pour chaque canevas à synchroniser...

                            if (!Stopping)
                            {
                                // The DLL is reloaded only when the application name changes
                                // between consecutive canevas, so canevas of one application that
                                // sit next to each other share a single load.
                                if (AppliEnCours == null || !AppliEnCours.NomAppli.Equals(canevas.NomAppli))
                                {
                                    #region Si la DLL Métier à changée
                                    EvenementProgression("Connexion à " + canevas.NomAppli, 0);

                                    bool init = false;
                                    RegleExportAppli = string.Empty;
                                    VersionDllMetier = string.Empty;
                                    // An application name missing from the collection leaves init
                                    // false, which stops the run.
                                    AppliEnCours = Parametres.CollectionApplications.Where(app => app.NomAppli.Equals(canevas.NomAppli)).FirstOrDefault();
                                    if (AppliEnCours != null)
                                    {
                                        #region Charger la DLL Métier
                                        try
                                        {
                                            Stopwatch chrono = new Stopwatch();
                                            chrono.Start();

                                            // Indexes RegleExportTxt by the stored rule number of
                                            // the application; the text is used only for the
                                            // journal.
                                            RegleExportAppli = Application.RegleExportTxt[Parametres.GetParamRegleExport(AppliEnCours.NomAppli)];
                                            // Throws if the DLL file is absent. The catch below
                                            // then journals ERROR INIT DLL and the run stops.
                                            VersionDllMetier = System.Diagnostics.FileVersionInfo.GetVersionInfo(AppliEnCours.DllChemin).FileVersion;
                                            init = DomainePrive.Initialiser(AppliEnCours);
                                            chrono.Stop();
                                            if (init)
                                            {
                                                TracerInfo("INIT DLL OK", chrono.ElapsedMilliseconds, AppliEnCours.NomAppli, null, AppliEnCours.DllChemin, RegleExportAppli, VersionDllMetier);
                                            }
                                            else
                                            {
                                                TracerInfo("ERROR INIT DLL", chrono.ElapsedMilliseconds, AppliEnCours.NomAppli, null, DomainePrive.Message, RegleExportAppli, VersionDllMetier);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            TracerInfo("ERROR INIT DLL", null, AppliEnCours.NomAppli, null, ex.Message, RegleExportAppli, VersionDllMetier);
                                            init = false;
                                        }
                                        #endregion
                                    }

                                    // After a failed load, this canevas and every later one fall
                                    // through to the cancelled branch.
                                    if (!init)
                                    {
                                        Stop();
                                    }

                                    #endregion
                                }
                            }

                            // Re-checked here because the load just above may have requested a
                            // stop.
                            if (!Stopping)
                            {
                                #region Si tout est OK
                                EvenementProgression(string.Format("{0} {1} : {2}...", canevas.Action, canevas.NomAppli, canevas.NumCanevas), 1);
                                TracerCanevas(canevas, "DEBUT", null, string.Empty);

                                MessageErreur = string.Empty;
                                string debutFin = "FIN";
                                Stopwatch chrono = new Stopwatch();
                                chrono.Start();
                                try
                                {
                                    //Exécuter l'action Canevas
                                    canevas.Options = AppliEnCours.Options;
                                    bool ok = DomainePrive.ExecuterAction(canevas);
                                    MessageErreur = DomainePrive.Message;
                                    if (ok)
                                    {
                                        // Only a successful action is reported as taken; a false
                                        // result is journaled as ECHEC, and an exception as ERROR.
                                        Parametres.ServiceWeb.SetCanevasPris(canevas.NomAppli, canevas.NumCanevas);
                                    }
                                    else
                                    {
                                        debutFin = "ECHEC";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageErreur = ex.Message;
                                    debutFin = "ERROR";
                                }
                                finally
                                {
                                    chrono.Stop();
                                }

                                // Adds a dot to the current text and the second step of this
                                // canevas. Example with 6 steps: after the first canevas the
                                // progress goes 1/6 → 16 %, then 2/6 → 33 %.
                                EvenementProgression(_InfoProgression + ".", 1);
                                TracerCanevas(canevas, debutFin, chrono.ElapsedMilliseconds, MessageErreur);
                                MessageErreur = string.Empty;
                                #endregion
                            }
                            else
                            {
                                #region Si Annulé
                                // Counts both steps of the cancelled canevas at once, keeping the
                                // total consistent.
                                EvenementProgression("Annulation demandée", _EtapeParCanevas);
                                TracerCanevas(canevas, "ANNULE", null, canevas.Action + " annulé");
                                #endregion
                            }
                            #endregion
                        });

                        DomainePrive.Unload();
                    }
                }
                catch (Exception ex)
                {
                    MessageErreur = ex.Message;
                    Commentaire = "ECHEC SYNCHRO";
                }
                finally
                {
                    chronometre.Stop();
                    // Journals FIN SYNCHRO, or ECHEC SYNCHRO with the error, along with the total
                    // duration.
                    TracerInfo(Commentaire, chronometre.ElapsedMilliseconds, null, null, MessageErreur, null, null);

                    SetStopped();
                    // Forcing the count to the total and then adding 200 steps makes the count
                    // exceed the total, so the final report is always 100 %.
                    _EtapeEnCours = _EtapesTotal;
                    EvenementProgression("Fin de la synchronisation", 100 * _EtapeParCanevas);

                    // Set after the stopped flag, so anyone woken by this event sees Stopped as
                    // true.
                    FinRun.Set();

                    // Keeps the worker busy for two seconds after the end has been signalled.
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }

        /// <summary>
        /// Initialiser la synchronisation
        /// </summary>
        /// <returns></returns>
        private bool Init()
        {
            bool bool_Init = false;

            // Resets every per-run counter and opens a new journal session, whose entries are then
            // numbered from 1 through _Ordre.
            FinRun = new AutoResetEvent(false);
            _stopping = false;
            _stopped = false;
            _EtapesTotal = 100;
            _EtapeEnCours = 0;
            _PourcentProgression = 0;
            _SyncSession = Guid.NewGuid();
            _Ordre = 0;

            _ListeCanevas = new List<SyncCanevas>();
            Parametres.FiltrerCanevasExport().ForEach(ex => _ListeCanevas.Add(new SyncCanevas() { Action = "EXPORT", NomAppli = ex.NomAppli, NumCanevas = ex.NumCanevas }));
            Parametres.FiltrerCanevasSauvegarder().ForEach(sav =>
            {
                // A canevas already queued for export with the same application and number is not
                // saved separately.
                if (_ListeCanevas.Where(c => c.Action == "EXPORT" && c.NomAppli == sav.NomAppli && c.NumCanevas == sav.NumCanevas).Count() == 0)
                {
                    _ListeCanevas.Add(new SyncCanevas() { Action = "SAUVE", NomAppli = sav.NomAppli, NumCanevas = sav.NumCanevas });
                }
            });
            Parametres.FiltrerCanevasImport().ForEach(imp =>
            {
                // Imports already extracted are left out.
                if (!imp.F_Extrait)
                {
                    _ListeCanevas.Add(new SyncCanevas() { Action = "IMPORT", NomAppli = imp.NomAppli, NumCanevas = imp.NumCanevas });
                }
            });

            if (_ListeCanevas.Count == 0)
            {
                bool_Init = false;
            }
            else
            {
                string Commentaire = string.Format("Synchroniser {0} canevas :", _ListeCanevas.Count);
                // Builds one summary per application. Example: "Synchroniser 3 canevas : X :
                // Exporter 2, Sauvegarde 0, Importer 1."
                _ListeCanevas.Select(c => c.NomAppli).Distinct().ToList().ForEach(app =>
                     Commentaire += string.Format(" {0} : Exporter {1}, Sauvegarde {2}, Importer {3}.", app
                     , _ListeCanevas.Count(c1 => c1.NomAppli.Equals(app) && c1.Action.Equals("EXPORT"))
                     , _ListeCanevas.Count(c2 => c2.NomAppli.Equals(app) && c2.Action.Equals("SAUVE"))
                     , _ListeCanevas.Count(c2 => c2.NomAppli.Equals(app) && c2.Action.Equals("IMPORT"))
                     )
                );

                try
                {
                    TracerInfo("DEBUT SYNCHRO", null, null, null, Commentaire, null, null);

                    bool_Init = true;
                }
                catch (Exception)
                {
                    bool_Init = false;
                }
            }

            return bool_Init;
        }

        /// <summary>
        /// Tracer un évènement sur un canevas
        /// </summary>
        /// <param name="canevas"></param>
        /// <param name="debutFin"></param>
        /// <param name="elapsedMilliseconds"></param>
        /// <param name="commentaire"></param>
        private void TracerCanevas(SyncCanevas canevas, string debutFin, long? elapsedMilliseconds, string commentaire)
        {
            // The journal action joins the outcome and the action, for example "DEBUT EXPORT" or
            // "ECHEC IMPORT".
            TracerInfo(debutFin + " " + canevas.Action, elapsedMilliseconds, canevas.NomAppli, canevas.NumCanevas, commentaire, null, null);
        }

        /// <summary>
        /// Tracer un évènement sur un canevas
        /// </summary>
        /// <param name="action"></param>
        /// <param name="elapsedMilliseconds"></param>
        /// <param name="commentaire"></param>
        private void TracerInfo(string action, long? elapsedMilliseconds, string nomAppli, string numCanevas, string commentaire, string regleExport, string versionDll)
        {
            try
            {
                // Ordre is pre-incremented, so each call numbers its entry one higher within the
                // current sync session.
                Journal j = new Journal()
                {
                    DateLog = DateTime.Now,
                    MachineName = Environment.MachineName,
                    UserName = Environment.UserDomainName + @"\" + Environment.UserName,
                    Session = _SyncSession,
                    Action = action,
                    Ordre = ++_Ordre,
                    Duree = elapsedMilliseconds,
                    NomAppli = nomAppli,
                    NumCanevas = numCanevas,
                    Commentaire = commentaire,
                    RegleExport = regleExport,
                    VersionDll = versionDll,
                    CodeSalarie = Parametres.CodeSalarie,
                    OrgSa = Parametres.OrgSa
                };

                // Only the opening entry of a run also carries the day filter, version, OS and
                // network details.
                if (action.StartsWith("DEBUT SYNCHRO"))
                {
                    j.NbJourSynchro = Parametres.NombreJoursFiltre;
                    j.VersionSynchro = Parametres.AppliSynchroVersion;
                    j.VersionOS = Environment.OSVersion.VersionString;
                    j.NetworkInterface = Parametres.NetworkInterface;
                }

                // Any failure building or sending the entry is swallowed, so journaling never
                // interrupts the synchronisation.
                Parametres.ServiceWeb.Tracer(j);
            }
            catch (Exception)
            {
            }
        }

        #region Tracer la session de travail AutoSynchro

        /// <summary>
        /// Application-level session id and start time. They are set once per instance and carried
        /// over by RAZ.
        /// </summary>
        Guid _AppliSession = System.Guid.NewGuid();
        DateTime _AppliStart = System.DateTime.Now;
        /// <summary>
        /// Journals application start. When false, start records that the opening was abandoned
        /// because another instance was already running.
        /// </summary>
        internal static void Start(bool start)
        {
            Instance.TracerAppli("START", start ? "Ouverture de l'application" : "Ouverture de l'application abandonné car déjà en cours d'exécution.");
        }

        internal static void Exit()
        {
            // Duration since _AppliStart, written in TimeSpan's default format, for example
            // 01:02:03.4560000.
            TimeSpan elapsed = DateTime.Now - Instance._AppliStart;
            Instance.TracerAppli("EXIT", $"Fermeture de l'application : durée {elapsed}");
        }

        /// <summary>
        /// Numbering for application-session entries, kept apart from the per-run _Ordre.
        /// </summary>
        int _AppliOrdre;
        internal void TracerAppli(string action, string commentaire)
        {
            try
            {
                // Every application entry carries the full environment details, unlike sync
                // entries, which carry them only at DEBUT SYNCHRO.
                Journal j = new Journal()
                {
                    DateLog = DateTime.Now,
                    MachineName = Environment.MachineName,
                    UserName = Environment.UserDomainName + @"\" + Environment.UserName,
                    Session = _AppliSession,
                    Action = action,
                    Ordre = ++_AppliOrdre,
                    Duree = null,
                    NomAppli = null,
                    NumCanevas = null,
                    Commentaire = commentaire,
                    RegleExport = null,
                    VersionDll = null,
                    CodeSalarie = Parametres.CodeSalarie,
                    OrgSa = Parametres.OrgSa,
                    NbJourSynchro = Parametres.NombreJoursFiltre,
                    VersionSynchro = Parametres.AppliSynchroVersion,
                    VersionOS = Environment.OSVersion.VersionString,
                    NetworkInterface = Parametres.NetworkInterface
                };
                Parametres.ServiceWeb.Tracer(j);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Méthodes gérant le calcul de la progression

        /// <summary>
        /// Procédure pour calculer la progression
        /// </summary>
        /// <param name="step"></param>
        private void EvenementProgression(string info, int step)
        {
            _InfoProgression = info;
            // A step of 0 only changes the text and re-reports the same percentage. Otherwise the
            // step is added to the count: a count above the total gives 100, and any other count
            // gives 100 × count / total with integer division, for example 4 of 6 → 66.
            if (step != 0)
            {
                //Incrémenter le cumul des étapes
                _EtapeEnCours += step;

                //Contrôler si pourcent à 100 ou plus
                if (_EtapeEnCours > _EtapesTotal)
                {
                    //Fixer la progression
                    _PourcentProgression = 100;
                }
                else
                {
                    //Fixer l'étape total suppérieur
                    _EtapesTotal = Math.Max(_EtapesTotal, _EtapeEnCours);

                    //Calculer la progression
                    _PourcentProgression = 100 * _EtapeEnCours / _EtapesTotal;
                }
            }

            //Déclencher l'évènement
            BW_Synchro.ReportProgress(_PourcentProgression);

            // Yields the rest of the worker thread's time slice after each report.
            System.Threading.Thread.Sleep(0);
        }
        #endregion

        #endregion

        #region Gestion des CANEVAS synchroniser

        /// <summary>
        /// One unit of work. Action is "EXPORT", "SAUVE" or "IMPORT" as built by Init, and Options
        /// is copied from the application just before execution.
        /// </summary>
        public class SyncCanevas
        {
            public string Action { get; set; }
            public string NomAppli { get; set; }
            public string NumCanevas { get; set; }
            public string[] Options { get; set; }
        }

        /// <summary>
        /// Per-run state reset by Init: the journal session id, the entry counter and the ordered
        /// work list.
        /// </summary>
        Guid _SyncSession;
        int _Ordre;
        List<SyncCanevas> _ListeCanevas;
        #endregion
    }
}
