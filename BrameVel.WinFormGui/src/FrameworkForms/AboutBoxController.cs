using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;


namespace BrameVel.WinFormGui.FrameworkForms
{
    public class AboutBoxController : IController
    {

        private IAboutBoxView view;

        public AboutBoxController(IAboutBoxView view)
        {
            this.view = view;
            view.Controller = this;

            // The application object holds this handler, and through it this controller and its
            // view, until DisposeForm removes it. Because the immediate call passes null, the
            // handler falls back to the mediator from IocContainer.
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            Instance_EditionChanged(this, null);

            System.Version version = AboutBoxController.AssemblyVersion;
            string title = view.FormTitle;

            // A title with a {0} placeholder gets the assembly title formatted in, and any other
            // title stays as the view has it. For example, "About {0}" with title T becomes "About
            // T".
            if (title.IndexOf("{0}", StringComparison.OrdinalIgnoreCase) != -1)
                view.FormTitle = string.Format(title, AboutBoxController.AssemblyTitle);

            view.VersionText = version.ToString();
            view.HwSignatureText = HWHelper.GetHWSignature();
            view.CopyrightText = this.AssemblyCopyright;

            view.WebSiteText =  SiteURL.GetPageUrl(SiteURL.SitePage.HomePage);
            view.TbEulaRtf = Properties.Resources.license;
            view.TbCreditsRtf = Properties.Resources.credits;

        }

        /// <summary>
        /// Pairs with the subscription made in the constructor and must run when the dialog closes;
        /// otherwise later edition changes still reach this controller and its closed view.
        /// </summary>
        public void DisposeForm()
        {
            TheApp.Instance.EditionChanged -= Instance_EditionChanged;

        }

        /// <summary>
        /// Works from the mediator carried by the event, or from IocContainer when the event or its
        /// item is null, as on the first call from the constructor.
        /// </summary>
        private void Instance_EditionChanged(object sender, Spider.ItemEventArgs<IEditionMediator> e)
        {
            var mediator = (e != null && e.Item != null) ? e.Item : IocContainer.GetEditionMediator();
            view.EditionText = mediator.Edition;
            view.ProductNameText = mediator.ProductName;

            bool visible;
            // Serial number, expiry and licensee rows are shown only for a non-Community edition,
            // while the button offering the professional edition is shown only for Community, so
            // exactly one of the two groups is visible.
            view.SerialNumberLabelVisible = view.SerialNumberTextVisible = view.ValidUntilTextVisible = view.ValidUntilLabelVisible = view.LicenseeTextVisible = view.LicenseeLabelVisible = visible = (mediator.EditionEnum != AppServiceReference.Edition.Community);
            view.GetProfessionalEditionButtonVisible = (mediator.EditionEnum == AppServiceReference.Edition.Community);
          
            if (mediator.EditionEnum == AppServiceReference.Edition.Community)
            {
                view.SetCommunityLogo();
            }
            else
            {
                view.SetProfessionalLogo();
            }

            if (mediator.EditionEnum != AppServiceReference.Edition.Community)
            {
                // Without a subscription, the expiry, licensee and serial texts are not written
                // here. The serial number is written only when the subscription carries a
                // licensee.
                var subscription = TheApp.Instance.AppState.Subscription;
                AppServiceReference.ProPaidLicensee licensee = null;
                if (subscription != null)
                {
                    view.ValidUntilText = subscription.Expire.ToString("D", System.Globalization.CultureInfo.CurrentUICulture); //Data lunga 
                    licensee = subscription.Licensee;
                    if (licensee != null)
                    {
                        // Picks one licensee description. First choice is the company name, plus "
                        // - " and the VAT number when present. Otherwise it uses name and surname,
                        // both required, plus " - " and the fiscal code when present. Failing
                        // both, it uses the e-mail. For example, company C with VAT V gives "C -
                        // V", and name N with surname S and no fiscal code gives "N S".
                        var licenseeNameInfo = new StringBuilder();

                        if (!string.IsNullOrWhiteSpace(licensee.CompanyName))
                        {
                            licenseeNameInfo.Append(licensee.CompanyName);
                            if (!string.IsNullOrWhiteSpace(licensee.VATNumber)) 
                            {
                                licenseeNameInfo.Append(" - ");
                                licenseeNameInfo.Append(licensee.VATNumber);
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(licensee.Name) && !string.IsNullOrWhiteSpace(licensee.Surname))
                        {
                            licenseeNameInfo.Append(licensee.Name).Append(" ").Append(licensee.Surname);
                            if (!string.IsNullOrWhiteSpace(licensee.FiscalCode))
                            {
                                licenseeNameInfo.Append(" - ");
                                licenseeNameInfo.Append(licensee.FiscalCode);
                            }

                        }
                        else //In case the license does not carry the licensee information
                        {
                            licenseeNameInfo.Append(licensee.EMail);
                        }

                        view.LicenseeText = licenseeNameInfo.ToString();

                        view.SerialNumberText = subscription.LicenseSerialNumber;

                    }
                }
            }

        }


        public static string GetProcessBitness()
        {
            return HWHelper.Is64BitProcess() ? "x64" : "x86";
        }

        #region Assembly Attribute Accessors

        public static string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                var codeBase = Assembly.GetExecutingAssembly().CodeBase;

                // CodeBase is a URI string, so the file name is taken after its last slash and the
                // extension dropped; for example, a code base ending in /App.exe gives App.
                return System.IO.Path.GetFileNameWithoutExtension(codeBase);
            }
        }

        public static System.Version AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }


        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }


        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion //Assembly Attribute Accessors



        public void BrowseWebSite(IntPtr handle)
        {

            // The home page address is passed with the AboutBox campaign tag and the caller's
            // window handle.
            BrowserLauncher.LaunchTaggedUrl
                                (
                                SiteURL.GetPageUrl
                                    (
                                    SiteURL.SitePage.HomePage
                                    ),
                                CampaignTag.AboutBox,
                                handle);
                                
        }

        public void CheckForUpdates()
        {
            // Runs on a pool thread so the About form can close first. When TheApp.Instance.Eto is
            // set, the command is invoked directly from that pool thread; otherwise BeginInvoke
            // queues it on the main form's UI thread and returns at once.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                //block just the time need to close the Form (the command to exec is blocking)
                System.Threading.Thread.Sleep(25);
                if (TheApp.Instance.Eto)
                    TheApp.Instance.Commands.Invoke(CommandType.CheckForUpdate);
                else
                    TheApp.Instance.MainForm.BeginInvoke(new Action(()=> TheApp.Instance.Commands.Invoke(CommandType.CheckForUpdate)));

            });
        }

        public void GetProfessionalEdition()
        {
            // Same dispatch as CheckForUpdates, but without the short delay before the purchase
            // command.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                if (TheApp.Instance.Eto)
                    TheApp.Instance.Commands.Invoke(CommandType.PurchaseOnVssCom);
                else
                    TheApp.Instance.MainForm.BeginInvoke(new Action(() => TheApp.Instance.Commands.Invoke(CommandType.PurchaseOnVssCom)));
            });
        }

        public IView View
        {
            get
            {
                return view;
            }
        }
    }
}
