/*
 * Drives the splash window: it fills in the version, copyright and edition texts when the splash
 * has loaded, passes progress feedback to it from any thread and closes it. One instance serves
 * the whole program; Loaded tells the startup code that waits on it that the texts are in place.
 */
using System.Reflection;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class SplashController : IController, ISplash
    {
        private static readonly SplashController instance = new SplashController();
        private static volatile bool loaded;
        private ISplashView view;

        private SplashController()
        {
        }

        public static SplashController Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// True from Splash_Load until CloseForm.
        /// </summary>
        public static bool Loaded
        {
            get { return loaded; }
        }

        /// <summary>
        /// Joins the given splash window with the controller and fills in its texts.
        /// </summary>
        public static void ShowSplashScreen(ISplashView splashView)
        {
            // On Mono the single-instance controller starts before Program hands it the splash:
            // the splash that Program opened serves; with none there is nothing to wait for.
            if (splashView == null)
                splashView = Splash.Instance;
            if (splashView == null)
            {
                loaded = true;
                return;
            }
            splashView.Controller = instance;
            instance.View = splashView;
            instance.Splash_Load(true);
        }

        /// <summary>
        /// Closes the splash window, if one is shown; safe to call at any time.
        /// </summary>
        public static void CloseForm()
        {
            loaded = false;
            var splashView = instance.view;
            instance.view = null;
            if (splashView != null)
                splashView.CloseForm();
        }

        public ISplashView View
        {
            get { return view; }
            set { view = value; }
        }

        IView IController.View
        {
            get { return view; }
        }

        /// <summary>
        /// Writes the version, copyright and edition texts; setLoaded tells the waiting startup
        /// code that the splash is ready.
        /// </summary>
        public void Splash_Load(bool setLoaded)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            SetVersion(assembly.GetName().Version.ToString());
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            SetCopyright(attributes.Length > 0 ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : string.Empty);
            try
            {
                SetVersionType(IocContainer.GetEditionMediator().ProductNameWithEdition);
            }
            catch (System.Exception)
            {
                // Before the container is bootstrapped the edition is not known yet.
                SetVersionType(string.Empty);
            }
            if (setLoaded)
                loaded = true;
        }

        public void SetVersionType(string versionType)
        {
            var splashView = view;
            if (splashView != null)
                splashView.SetVersionType(versionType);
        }

        public void SetCopyright(string copyright)
        {
            var splashView = view;
            if (splashView != null)
                splashView.SetCopyright(copyright);
        }

        public void SetFeedback(string feedback)
        {
            var splashView = view;
            if (splashView != null)
                splashView.SetFeedback(feedback);
        }

        public void SetVersion(string version)
        {
            var splashView = view;
            if (splashView != null)
                splashView.SetVersion(version);
        }
    }
}
