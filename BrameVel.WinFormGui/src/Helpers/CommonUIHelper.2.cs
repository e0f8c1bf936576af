/*
 * Implements the UI-service interface as a single process-wide instance, giving other layers
 * collection factories, message boxes, file dialogs, screen and window size strings and a modal
 * progress window. Owner arguments are typed as object and cast to IWin32Window, so callers must
 * pass a form or control. The session factory builds a new collection itself, while the other
 * collection factories delegate to the IocContainer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public class CommonUIHelper : ICommonUIHelper
    {
        /// <summary>
        /// Created eagerly, once; the private constructor leaves Instance as the only way to reach
        /// an object of this class.
        /// </summary>
        private static readonly CommonUIHelper instance = new CommonUIHelper();

        private CommonUIHelper()
        { }

        public static CommonUIHelper Instance
        {
            get
            {
                return instance;
            }
        }
        
        /// <summary>
        /// Returns a fresh collection on every call.
        /// </summary>
        public ISessionCollection<CrawlingSession> SessionCollectionFactory()
        {
            return new SessionCollection();
        }

        public IAdministeredSiteCollection<BL.Sites.AdministeredSite> AdministeredSiteCollectionFactory()
        {
            return IocContainer.GetAdministeredSiteCollection();
        }

        public IExpressionsSetCollection<ExpressionsSet> ExpressionsSetCollectionFactory()
        {
            return IocContainer.GetExpressionsSetCollection();
        }

        public ICustomFilterCollection<CustomFilter> CustomFilterCollectionFactory()
        {
            return IocContainer.GetCustomFilterCollection();
        }

        public bool ShowMessageBoxYesNo(object owner, String caption, String message, bool defaultBtnYes)
        {
            // In a Yes/No box Button1 is Yes and Button2 is No, so the flag picks which button
            // Enter activates.
            MessageBoxDefaultButton btn = defaultBtnYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
            DialogResult dialogResult = DialogResult.None;
            dialogResult = MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, btn);

            // Any result other than Yes yields false.
            if (DialogResult.Yes == dialogResult)
            {
                return true;
            }

            return false;
        }

        public void ShowMessageBoxInfo(object owner, String caption, String message)
        {
            // The box is handed to the application's ShowMessageBox as a delegate rather than
            // shown directly here.
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        public void ShowMessageBoxError(object owner, String caption, String message)
        {
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        public string ShowSaveFileDialog(ExportParams exportParams)
        {
            return OpenSaveDialog(exportParams);
        }

        /// <summary>
        /// Returns null when the user cancels or the chosen name is empty. Filter comes straight
        /// from the parameters, so a filter string in the wrong format makes the dialog throw an
        /// ArgumentException.
        /// </summary>
        public static string OpenSaveDialog(ExportParams exportParams)
        {
            string fileName = null;

            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.DefaultExt = exportParams.DefaultExt;
                fileDialog.Filter = exportParams.Filter;
                // The file name and title are set only when given, so the dialog keeps its
                // defaults otherwise.
                if (!String.IsNullOrEmpty(exportParams.FileName))
                {
                    fileDialog.FileName = exportParams.FileName;
                }

                // Asks before overwriting an existing file and rejects paths whose folder does not
                // exist.
                fileDialog.OverwritePrompt = true;
                fileDialog.CheckPathExists = true;
                if (!String.IsNullOrEmpty(exportParams.Title))
                {
                    fileDialog.Title = exportParams.Title;
                }

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (fileDialog.FileName.Length > 0)
                    {
                        fileName = fileDialog.FileName;
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// Same null-on-cancel contract as OpenSaveDialog, but the file must already exist, the
        /// first filter is preselected, and the current directory is restored after the dialog
        /// closes.
        /// </summary>
        public static string OpenFileDialog(ExportParams exportParams)
        {
            string fileName = null;
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.CheckFileExists = true;
                fileDialog.CheckPathExists = true;
                fileDialog.DefaultExt = exportParams.DefaultExt;
                fileDialog.Filter = exportParams.Filter;
                fileDialog.FilterIndex = 1;
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = exportParams.Title;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (fileDialog.FileName.Length > 0)
                    {
                        fileName = fileDialog.FileName;
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// Reports the primary monitor's full bounds, taskbar area included, as WIDTHxHEIGHT, e.g.
        /// 1920x1080; other monitors are ignored.
        /// </summary>
        public String GetScreenResolution()
        {
            Size theSize = GetScreenSize();
            return String.Format("{0}x{1}", theSize.Width, theSize.Height);
        }

        private Size GetScreenSize()
        {
            Screen screen = Screen.PrimaryScreen;
            Rectangle rectangle = screen.Bounds;

            return new Size(rectangle.Width, rectangle.Height);
        }

        public IntPtr GetHandle(object owner)
        {
            return ((IWin32Window)owner).Handle;
        }

        /// <summary>
        /// Error and Hand both give the Hand icon, and any unmatched type falls back to Asterisk,
        /// the information icon.
        /// </summary>
        public static MessageBoxIcon GetMessageType(MessageType type)
        {
            switch (type)
            {
                case MessageType.Error:
                    return MessageBoxIcon.Hand;
                case MessageType.Hand:
                    return MessageBoxIcon.Hand;
                case MessageType.Information:
                    return MessageBoxIcon.Asterisk;
                case MessageType.Warning:
                    return MessageBoxIcon.Exclamation;
                default:
                    return MessageBoxIcon.Asterisk;
            }
        }

        /// <summary>
        /// Prefers the active form's outer size. When the application has no active form, it falls
        /// back to the first open MainForm. It returns an empty string if neither exists or
        /// anything throws.
        /// </summary>
        public String CalculateViewportSize()
        {
            try
            {
                Form activeForm = Form.ActiveForm;
                if (activeForm != null)
                {
                    Size activeFormSize = activeForm.Size;
                    return String.Format("{0}x{1}", activeFormSize.Width, activeFormSize.Height);
                }

                foreach (Form openForm in Application.OpenForms)
                {
                    // The type must match exactly, so forms derived from MainForm are skipped.
                    if (openForm.GetType() == typeof(MainForm))
                    {
                        activeForm = openForm;
                        break;
                    }
                }
                if (activeForm != null)
                {
                    Size activeFormSize = activeForm.Size;
                    return String.Format("{0}x{1}", activeFormSize.Width, activeFormSize.Height);
                }
                return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through ICommonUIHelper. The
        /// controller gets the emitter and the starter before ShowDialog, because ShowDialog blocks
        /// until the form closes.
        /// </summary>
        bool ICommonUIHelper.ShowLongTaskWindow(object owner, BrameVel.BL.IProgressEmitter progressEmitter, Action starter) 
        {
            using (LongTaskForm f = new LongTaskForm())
            {
                LongTaskFormController ctl = f.ItsController;
                ctl.progressEmitter = progressEmitter;
                ctl.starter = starter;

                // inhibits access to invoking owner form while showing dialog
                f.ShowDialog((IWin32Window)owner);           

                // Only Abort yields false; OK, Cancel or any other closing result yields true.
                return f.DialogResult != System.Windows.Forms.DialogResult.Abort;                
            }
        }

        /// <summary>
        /// Throws the given exception, so it propagates up to the caller.
        /// </summary>
        public void FireApplicationException(ApplicationException ee)
        {
            throw ee;
        }

        /// <summary>
        /// Throws the exception instead of displaying it; callers must be prepared to catch it.
        /// </summary>
        public void ShowExceptionBox(object sender, Exception ex) 
        {
            throw ex;
        }



        /// <summary>
        /// Holds whatever main window the application assigns; nothing in this class sets it.
        /// </summary>
        public object MainForm
        {
            get;
            set;
        }
    }
}
