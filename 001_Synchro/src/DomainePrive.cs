/*
 * Loads a business DLL named by an Application into a separate AppDomain, creates one object of a
 * named class inside it, and later drives that object's synchronisation method once per canevas.
 * The host and the private domain exchange values only through named AppDomain data slots. The
 * host writes dp_ inputs, runs a static callback inside the domain, then reads dp_Result and
 * dp_Message back. Initialiser must run before ExecuterAction, since it creates the domain and
 * stores the object and reflection handles that ActionSynchroMetier reuses. The outcome of the
 * last call stays in the static Result and Message.
 */
namespace Belnotix.Synchro
{
    using System;
    using System.Linq;
    using System.Security.Policy;
    using System.Reflection;
    using Belnotix.Synchro.Bibli;
    using IO = System.IO;

    public class DomainePrive
    {
        /// <summary>
        /// Only one private domain exists at a time: Initialiser replaces it and Unload clears it.
        /// </summary>
        static AppDomain pluginsDomain = null;
        static bool _Result = true;
        static string _Message = string.Empty;

        public static bool Result
        {
            get { return DomainePrive._Result; }
        }

        public static string Message
        {
            get { return DomainePrive._Message; }
        }

        /// <summary>
        /// Création d'un domaine spécifique
        /// </summary>
        public static bool Initialiser(Application application)
        {
            bool Result = false;
            // Drops any domain left by an earlier application, so its loaded assemblies are
            // released before new ones load.
            Unload();
            AppDomainSetup domaineSetup = new AppDomainSetup();
            // Lets the new domain probe the DLL's own folder for dependencies.
            domaineSetup.PrivateBinPath = IO.Path.GetDirectoryName(application.DllChemin);
            domaineSetup.ShadowCopyFiles = "false";
            pluginsDomain = AppDomain.CreateDomain("DomainePrive", null, domaineSetup);
            // Hooked before any plugin code runs, so that dependencies loaded by path can later be
            // matched by name.
            pluginsDomain.AssemblyResolve += CheckLoaded;
            // Sets dp_Result to true, so a callback that finishes without writing a result counts
            // as success.
            RazPrivateResult();
            pluginsDomain.SetData("dp_DllChemin", application.DllChemin);
            pluginsDomain.SetData("dp_DllClasse", application.DllClasse);
            pluginsDomain.SetData("dp_DllMethode", application.DllMethode);
            pluginsDomain.SetData("dp_DllCanevas", application.DllCanevas);
            pluginsDomain.SetData("dp_DllAction", application.DllAction);
            pluginsDomain.SetData("dp_DllOptions", application.DllOptions);
            pluginsDomain.SetData("dp_DllResult", application.DllResult);
            pluginsDomain.SetData("dp_DllMessage", application.DllMessage);

            try
            {
                // The static callback runs inside the private domain and sees only the data slots
                // set above.
                pluginsDomain.DoCallBack(InstancierSynchroMetier);

                object r = pluginsDomain.GetData("dp_Result");
                // A missing or null slot counts as failure.
                _Result = r != null && (bool)r;
                _Message = pluginsDomain.GetData("dp_Message") as string;
                Result = _Result;
            }
            catch (Exception ex)
            {
                _Result = false;
                Result = false;
                // Prefers a message the callback stored before failing, or else the exception
                // text. The domain is then unloaded, so ExecuterAction cannot succeed until
                // Initialiser succeeds again.
                _Message = pluginsDomain.GetData("dp_Message") as string;
                if (string.IsNullOrWhiteSpace(_Message)) { _Message = ex.Message; }
                Unload();
            }
            return Result;
        }

        public static void Unload()
        {
            if (pluginsDomain != null)
            {
                AppDomain.Unload(pluginsDomain);
                pluginsDomain = null;
            }
            // Runs a full collection after the unload, also when no domain existed.
            GC.Collect();
        }

        public static bool ExecuterAction(Synchro.SyncCanevas canevas)
        {
            bool Result = false;
            try
            {
                RazPrivateResult();
                // Inputs for one canevas overwrite the previous ones, while the object and handles
                // stored by InstancierSynchroMetier stay in place.
                pluginsDomain.SetData("dp_NumCanevas", canevas.NumCanevas);
                pluginsDomain.SetData("dp_Action", canevas.Action);
                pluginsDomain.SetData("dp_Options", canevas.Options);
                pluginsDomain.DoCallBack(ActionSynchroMetier);

                object r = pluginsDomain.GetData("dp_Result");
                _Result = r != null && (bool)r;
                _Message = pluginsDomain.GetData("dp_Message") as string;
                Result = _Result;
            }
            catch (Exception ex)
            {
                _Result = false;
                Result = false;
                // Unlike Initialiser, a failed action keeps the domain loaded for further canevas.
                _Message = pluginsDomain.GetData("dp_Message") as string;
                if (string.IsNullOrWhiteSpace(_Message)) { _Message = ex.Message; }
            }
            return Result;
        }

        static void RazPrivateResult()
        {
            _Result = true;
            _Message = string.Empty;
            if (pluginsDomain != null)
            {
                pluginsDomain.SetData("dp_Result", true);
                pluginsDomain.SetData("dp_Message", string.Empty);
            }
        }

        /// <summary>
        /// Se positionner dans le domaine privé
        /// </summary>
        static void InstancierSynchroMetier()
        {
            // Runs inside the private domain, so CurrentDomain here is that domain and these are
            // the values Initialiser set.
            string DllChemin = AppDomain.CurrentDomain.GetData("dp_DllChemin") as string;
            string DllClasse = AppDomain.CurrentDomain.GetData("dp_DllClasse") as string;
            string DllMethode = AppDomain.CurrentDomain.GetData("dp_DllMethode") as string;
            string DllCanevas = AppDomain.CurrentDomain.GetData("dp_DllCanevas") as string;
            string DllAction = AppDomain.CurrentDomain.GetData("dp_DllAction") as string;
            string DllOptions = AppDomain.CurrentDomain.GetData("dp_DllOptions") as string;
            string DllResult = AppDomain.CurrentDomain.GetData("dp_DllResult") as string;
            string DllMessage = AppDomain.CurrentDomain.GetData("dp_DllMessage") as string;

            Assembly assembly = Assembly.LoadFile(DllChemin);
            // Every other DLL in the same folder is loaded too, but not those in subfolders. A
            // file that fails to load is skipped.
            foreach (string dll in IO.Directory.GetFiles(IO.Path.GetDirectoryName(DllChemin), "*.dll", IO.SearchOption.TopDirectoryOnly))
            {
                if (!dll.ToUpper().Equals(DllChemin.ToUpper()))
                {
                    try { Assembly.LoadFile(dll); }
                    catch { }
                }
            }

            // The class is matched on its simple type name, ignoring case; the first match wins.
            Type type = assembly.GetTypes().Where(t => t.Name.ToUpper().Equals(DllClasse.ToUpper())).FirstOrDefault();
            if (type == null)
            {
                AppDomain.CurrentDomain.SetData("dp_Result", false);
                AppDomain.CurrentDomain.SetData("dp_Message", string.Format("La classe {0} n'est pas connu du fichier {1}.", DllClasse, DllChemin));

            }
            // The class must have a public parameterless constructor.
            object objet = type.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
            MethodInfo mInfoSynchroniser = type.GetMethod(DllMethode);
            PropertyInfo pInfoCanevas = type.GetProperty(DllCanevas);
            PropertyInfo pInfoAction = type.GetProperty(DllAction);
            // The options property is optional: a blank name stores null, and ActionSynchroMetier
            // then skips options.
            PropertyInfo pInfoOptions = string.IsNullOrWhiteSpace(DllOptions) ? null : type.GetProperty(DllOptions);
            PropertyInfo pInfoResult = type.GetProperty(DllResult);
            PropertyInfo pInfoMessage = type.GetProperty(DllMessage);


            // Kept in domain data so that each later ActionSynchroMetier call reuses this one
            // object rather than building a new one.
            AppDomain.CurrentDomain.SetData("dp_ObjetClassMetier", objet);
            AppDomain.CurrentDomain.SetData("dp_MethodSynchroniser", mInfoSynchroniser);
            AppDomain.CurrentDomain.SetData("dp_ProprieteCanevas", pInfoCanevas);
            AppDomain.CurrentDomain.SetData("dp_ProprieteAction", pInfoAction);
            AppDomain.CurrentDomain.SetData("dp_ProprieteOptions", pInfoOptions);
            AppDomain.CurrentDomain.SetData("dp_ProprieteResult", pInfoResult);
            AppDomain.CurrentDomain.SetData("dp_ProprieteMessage", pInfoMessage);
        }

        static void ActionSynchroMetier()
        {
            string numCanevas = AppDomain.CurrentDomain.GetData("dp_NumCanevas") as string;
            string action = AppDomain.CurrentDomain.GetData("dp_Action") as string;
            string[] options = AppDomain.CurrentDomain.GetData("dp_Options") as string[];

            object objet = AppDomain.CurrentDomain.GetData("dp_ObjetClassMetier");
            MethodInfo mInfoSynchroniser = AppDomain.CurrentDomain.GetData("dp_MethodSynchroniser") as MethodInfo;
            PropertyInfo pInfoCanevas = AppDomain.CurrentDomain.GetData("dp_ProprieteCanevas") as PropertyInfo;
            PropertyInfo pInfoAction = AppDomain.CurrentDomain.GetData("dp_ProprieteAction") as PropertyInfo;
            PropertyInfo pInfoOptions = AppDomain.CurrentDomain.GetData("dp_ProprieteOptions") as PropertyInfo;
            PropertyInfo pInfoResult = AppDomain.CurrentDomain.GetData("dp_ProprieteResult") as PropertyInfo;
            PropertyInfo pInfoMessage = AppDomain.CurrentDomain.GetData("dp_ProprieteMessage") as PropertyInfo;

            pInfoCanevas.SetValue(objet, numCanevas, null);
            pInfoAction.SetValue(objet, action, null);
            // Options are set only when a property is configured and the array has at least one
            // entry, so an empty or missing array leaves the object's previous value.
            if (pInfoOptions != null && options != null && options.Length > 0) { pInfoOptions.SetValue(objet, options, null); }
            // The method is invoked with no arguments. Its outcome is read back from the result
            // and message properties, which must be bool and string.
            mInfoSynchroniser.Invoke(objet, new object[] { });

            AppDomain.CurrentDomain.SetData("dp_Result", (bool)pInfoResult.GetValue(objet, null));
            AppDomain.CurrentDomain.SetData("dp_Message", (string)pInfoMessage.GetValue(objet, null));
        }

        /// <summary>
        /// Returns an assembly already loaded in the current domain whose full name equals the
        /// requested one exactly; null leaves the request unresolved. This lets files loaded by
        /// path satisfy later by-name references.
        /// </summary>
        static Assembly CheckLoaded(object sender, ResolveEventArgs args)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.FullName.Equals(args.Name))
                    return assembly;
            }
            return null;
        }



    }
}
