/*
 * Windows Forms implementation of ICommonUIHelper, exposed as a single shared instance. It creates
 * entity collections, mostly through the container, and shows message boxes and file dialogs. It
 * reports screen and window sizes as "WxH" text and hosts long-running tasks in a modal progress
 * form. Owners arrive as object and are cast to IWin32Window, so callers pass a window or null.
 * Message boxes go through SafeGui or TheApp rather than calling MessageBox bare.
 */
using System;
namespace BrameVel.WinFormGui.Helpers
{
    using BrameVel.BL;
    using BrameVel.Spider;
    using System.Windows.Forms;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
    using BrameVel.WinFormGui.ObjectModel;
    using StructureMap;
    using BrameVel.BL.Sites;
    using BrameVel.WinFormGui.Forms;
    using System.Drawing;
    using BrameVel.Spider.DB.Entities;

    public class CommonUIHelper : ICommonUIHelper
    {
        #region singleton
        /// <summary>
        /// Private constructor; the only instance is the static field below, created when the type
        /// is first used.
        /// </summary>
        private CommonUIHelper()
        {
        }

        public static CommonUIHelper Instance
        {
            get
            {
                return instance;
            }
        }

        private static readonly CommonUIHelper instance = new CommonUIHelper();
        #endregion

        /// <summary>
        /// Collection of CrawlingSession
        /// </summary>
        /// <returns></returns>
        public ISessionCollection<CrawlingSession> SessionCollectionFactory()
        {
            // Returns a new SessionCollection on every call, while the other factories defer to
            // the container.
            return new SessionCollection();
        }

        public IAdministeredSiteCollection<AdministeredSite> AdministeredSiteCollectionFactory()
        {
            return WinFormGui.IocContainer.GetAdministeredSiteCollection();
        }

        public IExpressionsSetCollection<ExpressionsSet> ExpressionsSetCollectionFactory()
        {
            return WinFormGui.IocContainer.GetExpressionsSetCollection();
        }

        public ICustomFilterCollection<CustomFilter> CustomFilterCollectionFactory()
        {
            return WinFormGui.IocContainer.GetCustomFilterCollection();
        }


        /// <summary>
        /// Displays a message box with Yes No buttons
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool ShowMessageBoxYesNo(object owner, string caption, string message, bool defaultBtnYes)
        {
            // The question box runs inside SafeGui, which is also passed false; the result is true
            // only when the user picks Yes.
            return SafeGui.SafeSendReturnValue(new Func<bool>(delegate()
            {
                // Button1 is Yes and Button2 is No, so defaultBtnYes chooses which one Enter
                // activates.
                MessageBoxDefaultButton msgBoxDefaultBtn = (defaultBtnYes) ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2;
                DialogResult result = DialogResult.None;
                result = MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, msgBoxDefaultBtn);
                if (result == DialogResult.Yes)
                    return true;
                else
                    return false;
            }), false);


        }

        public void ShowMessageBoxInfo(object owner, string caption, string message)
        {
            // Informational box with a single OK button, shown through TheApp's ShowMessageBox.
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information));
        }

        public void ShowMessageBoxWarning(object owner, string caption, string message)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
        }

        public void ShowMessageBoxHand(object owner, string caption, string message)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        public void ShowMessageBoxError(object owner, string caption, string message)
        {
            // Uses the same Hand icon as ShowMessageBoxHand, so the two produce identical boxes.
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show((IWin32Window)owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        /// <summary>
        /// Displays a save file dialog with filter
        /// </summary>
        /// <returns></returns>
        public string ShowSaveFileDialog(ExportParams exportParams, object notUsed)
        {
            // The second argument is ignored.
            return OpenSaveDialog(exportParams);
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled or yields an empty name.
        /// </summary>
        public static string OpenSaveDialog(ExportParams exportParams)
        {

            string filepath = null;

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = exportParams.DefaultExt;
                saveFileDialog.Filter = exportParams.Filter;
                // FileName and Title are set only when provided, otherwise the dialog keeps its
                // defaults.
                if (!string.IsNullOrEmpty(exportParams.FileName))
                    saveFileDialog.FileName = exportParams.FileName;
                // The user is asked before an existing file is replaced, and the folder must
                // exist.
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckPathExists = true;

                if (!string.IsNullOrEmpty(exportParams.Title))
                    saveFileDialog.Title = exportParams.Title;

                if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName.Length > 0)
                {
                    filepath = saveFileDialog.FileName;
                }
            }
            return filepath;

        }

        /// <summary>
        /// Displays an open file dialog with filter
        /// </summary>
        /// <returns></returns>
        public string ShowOpenFileDialog(ExportParams exportParams, object notUsed)
        {
            return OpenFileDialog(exportParams);
        }

        /// <summary>
        /// The chosen file must already exist; returns null on cancel.
        /// </summary>
        public static string OpenFileDialog(ExportParams exportParams)
        {
            string filepath = null;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.DefaultExt = exportParams.DefaultExt;
                openFileDialog.Filter = exportParams.Filter;
                // FilterIndex is 1-based, so this selects the first filter entry.
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;
                // Title is always assigned here, unlike in the save dialog.
                openFileDialog.Title = exportParams.Title;
                if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName.Length > 0)
                {
                    filepath = openFileDialog.FileName;
                }
            }

            return filepath;
        }

        /// <summary>
        /// Get Handle
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public IntPtr GetHandle(object owner)
        {
            // Reads the window handle inside SafeGui; owner must implement IWin32Window.
            return SafeGui.SafeSendReturnValue(new Func<IntPtr>(delegate()
            {
                return ((IWin32Window)owner).Handle;
            }), false);
        }

        /// <summary>
        /// Get primary screen size
        /// </summary>
        /// <returns></returns>
        private Size GetScreenSize()
        {
            // Only the primary screen is measured, using its full bounds.
            Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            Rectangle rect = screen.Bounds;
            return new Size(rect.Width, rect.Height);
        }

        public string GetScreenResolution()
        {
            Size screenSize = GetScreenSize();

            // For a 1920 by 1080 screen this gives "1920x1080"; the telemetry helper stores it
            // once at construction.
            return string.Format("{0}x{1}", screenSize.Width, screenSize.Height);
        }

        /// <summary>
        /// Translates a message type into a MessageBoxIcon; any type without a case gets
        /// Information.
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
                    return MessageBoxIcon.Information;
                case MessageType.Warning:
                    return MessageBoxIcon.Warning;
                default:
                    return MessageBoxIcon.Information;
            }
        }

        /// <summary>
        /// Size of the active form, or of the first open MainForm when no form is active; empty
        /// when neither exists.
        /// </summary>
        public string CalculateViewportSize()
        {
            try
            {
                Form form = Form.ActiveForm;

                if (form != null)
                {
                    Size size = form.Size;
                    return string.Format("{0}x{1}", size.Width, size.Height);
                }

                foreach (Form openForm in Application.OpenForms)
                {
                    // Exact type match, so forms derived from MainForm are not picked.
                    if (openForm.GetType() == typeof(MainForm))
                    {
                        form = openForm;
                        break;
                    }
                }

                if (form != null)
                {
                    Size size = form.Size;
                    return string.Format("{0}x{1}", size.Width, size.Height);
                }

                return string.Empty;
            }
            catch
            {
                // Any failure yields an empty string, which the telemetry helper treats as no
                // viewport and leaves unset.
                return string.Empty;
            }
        }

        public void FireApplicationException(ApplicationException ee)
        {
            // Forwards to TheApp so its application exception subscribers are notified.
            TheApp.Instance.FireAppExceptionEvent(ee);
        }

        public void ShowExceptionBox(object sender, Exception ex)
        {
            ExceptionHelper.ShowExceptionBox(sender, ex);
        }

        /// <summary>
        /// Gets or Sets a windo with owner
        /// </summary>
        public object MainForm { get; set; }

        /// <summary>
        /// Shows LongTaskForm modally with the emitter and starter handed to its controller
        /// beforehand; returns false only when the dialog ended with Abort.
        /// </summary>
        bool ICommonUIHelper.ShowLongTaskWindow(object owner, IProgressEmitter progressEmitter, Action starter, bool canAbort)
        {
            using (LongTaskForm frm = new LongTaskForm())
            {
                // controller settings
                if (!canAbort)
                    frm.DisableAbort();
                // Both controller fields are set before ShowDialog, which blocks until the form
                // closes.
                LongTaskFormController controller = frm.ItsController;
                controller.progressEmitter = progressEmitter;
                controller.starter = starter;
                
                // show the dialog and return the result
                DialogResult result = frm.ShowDialog((IWin32Window)owner);
                return (frm.DialogResult != DialogResult.Abort);
            }
        }

        IGwtOAuthInputView ICommonUIHelper.CreateGwtOAuthInputView()
        {
            return new GwtOAuthInput();
        }

        /// <summary>
        /// Exact type comparison, so subclasses of Bitmap are not matched; obj must be non-null
        /// because GetType is called on it.
        /// </summary>
        public bool IsBitmap(object obj)
        {
            return obj.GetType() == typeof(Bitmap);
        }

        public byte[] GetBitmapByteArray(object obj)
        {
            // Encodes through BitmapHelperWin as PNG; the as-cast gives null for anything that is
            // not a Bitmap, so IsBitmap is the check to make first.
            return BitmapHelperWin.GetImageByteArray(obj as Bitmap);
        }

    }
}
