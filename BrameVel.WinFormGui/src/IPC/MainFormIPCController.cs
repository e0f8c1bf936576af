/*
 * Connects the main form to a separate help process through small text files in an "IPC" folder
 * under the user's application-data path. Outgoing commands are written by SendMessage as one-line
 * files named after the kind of command. Incoming notifications arrive as *.tmph files: the
 * watcher raises Watcher_Created, which reads and deletes each file through ReceiveMessage and
 * passes it on to the IMainFormIPCView callbacks. While the help process is not running, position,
 * size, language, theme and the closing-shown flag are kept in fields and passed as command-line
 * arguments when ShowHelpForm starts it; while it runs, they are sent as messages instead.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.IPC
{
    /// <summary>
    /// Handles inter process communication to and from MainForm. On the other end an application (BrameVelHelp) acts as shell for Help.
    /// </summary>
    public class MainFormIPCController
    {
        /// <summary>
        /// Shared instance; it stays null until MainFormIPCControllerFactory first runs, so
        /// Instance returns null before that.
        /// </summary>
        private static MainFormIPCController instance;

        public static MainFormIPCController Instance { get { return instance; } }

        /// <summary>
        /// Creates the controller only on the first call; later calls ignore their view argument
        /// and return the first instance.
        /// </summary>
        public static MainFormIPCController MainFormIPCControllerFactory(IMainFormIPCView view)
        {
            if (instance == null)
                instance = new MainFormIPCController(view);
            return instance;
        }

        System.IO.FileSystemWatcher watcher;

        IMainFormIPCView view;

        /// <summary>
        /// Help window geometry stored while help is not running; all zero until
        /// MoveAndResizeHelpForm is called with help off, and handed to StartProcess on the next
        /// start.
        /// </summary>
        int x, y, w, h;

        /// <summary>
        /// Time of the last HandleHelpId call that was accepted; it starts at DateTime.MinValue, so
        /// the first call is never dropped.
        /// </summary>
        DateTime lastSentHelpIdTime;
        string helpId;
        string language;
        string theme;
        bool helpClosingShown;

        public MainFormIPCController(IMainFormIPCView view)
        {
            this.view = view;

            string directory = GetHelpIPCDir();
            string filter = "*.tmph";
            // The watcher sees only names ending in .tmph, so the .tmp and .vseo files this
            // controller writes in the same folder do not trigger it.
            watcher = new FileSystemWatcher(directory, filter);
            watcher.NotifyFilter = NotifyFilters.LastWrite
                | NotifyFilters.LastAccess
                | NotifyFilters.FileName;

            watcher.Created += new FileSystemEventHandler(Watcher_Created);
            // Blocks the constructor for up to 100 ms waiting for a rename in the folder, before
            // events are switched on.
            watcher.WaitForChanged(WatcherChangeTypes.Renamed, 100);
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Removes the handler by delegate equality, so a new delegate for the same method detaches
        /// the one added in the constructor; the watcher is then disposed, which stops it.
        /// </summary>
        public void StopIPC()
        {
            watcher.Created -= new FileSystemEventHandler(Watcher_Created);
            watcher.Dispose();
        }

        /// <summary>
        /// Matches by process name, so any process with that name on the machine counts as help
        /// being on; under Mono the process takes the runtime's name, so the help process started
        /// here counts too while it runs.
        /// </summary>
        public bool IsHelpOn()
        {
            Process[] processes = System.Diagnostics.Process.GetProcessesByName("BrameVelHelp");
            return (processes.Length > 0) || (helpProcess != null && !helpProcess.HasExited);
        }

        Process helpProcess;

        /// <summary>
        /// Does nothing when help is already running. The arguments form eight semicolon-separated
        /// fields in fixed order, with values inserted as they are; for example
        /// 10,20,300,400,"en","Dark",false,"vseo" gives "10;20;300;400;en;Dark;False;vseo", and a
        /// null language leaves an empty field.
        /// </summary>
        void StartProcess(int x, int y, int w, int h, string language, string theme, bool helpClosingShown, string helpId)
        {
            if (!IsHelpOn()) {
                try
                {
                    Process p = helpProcess = new Process();
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrameVelHelp.exe");
                    p.StartInfo.Arguments = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", x, y, w, h, language, theme, helpClosingShown, helpId);
                    p.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Last width and screen reported by the help process, set from CLOSED and SIZED messages
        /// and read back through the getters below.
        /// </summary>
        public int HelpFormWidth { get; set; }
        public string HelpFormScreen { get; set; }

        /// <summary>
        /// Runs on a watcher thread pool thread, not on the UI thread, so the view callbacks are
        /// invoked from that thread.
        /// </summary>
        void Watcher_Created(object sender, FileSystemEventArgs e)
        {
            string fileName = e.Name;
            string message = ReceiveMessage(fileName);
            if (message == null)
                return;

            // A CLOSED payload is "width;screen", for example "CLOSED:640;S" sets width 640 and
            // screen "S". A non-numeric width makes int.Parse throw before the view is notified.
            if (message.StartsWith("CLOSED:"))
            {
                message = message.Substring("CLOSED:".Length);
                string[] parts = message.Split(';');
                HelpFormWidth = int.Parse(parts[0]);
                HelpFormScreen = parts[1];
                view.DoHelpClosed();
            }
            else if (message.StartsWith("SIZED:"))
            {
                message = message.Substring("SIZED:".Length);
                HelpFormWidth = int.Parse(message);
            }
            else if (message.StartsWith("STARTUP:"))
            {
                message = message.Substring("STARTUP:".Length);
                bool show = bool.Parse(message);
                view.DoShowHelpAtStartup(show);
            }
            else if (message.StartsWith("SHOWN:"))
            {
                // The stored flag is also used as the argument on the next StartProcess.
                message = message.Substring("SHOWN:".Length);
                helpClosingShown = bool.Parse(message);
                view.DoHelpClosingShown();
            }
            else if (message == "ACTIVATED")
            {
                view.DoHelpFormActivated();
            }
        }

        /// <summary>
        /// Returns the first line of the file, or null when the file is gone. An empty file also
        /// gives null, because ReadLine returns null at end of stream. The 100 ms pause before
        /// opening gives the help process time to finish writing the file.
        /// </summary>
        public string ReceiveMessage(string fileName)
        {
            string directory = GetHelpIPCDir();
            fileName = Path.Combine(directory, fileName ?? "");

            if (!File.Exists(fileName))
                return null;
            Thread.Sleep(100);

            string result = null;

            // Read or delete errors are only logged. If the read worked but the delete failed, the
            // message is still returned and the file stays.
            try
            {
                using (StreamReader reader = File.OpenText(fileName))
                {
                    result = reader.ReadLine();
                }

                Console.WriteLine("ReceiveMessage() DELETING");
                File.Delete(fileName);
                Console.WriteLine("ReceiveMessage() DELETED");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Falls back to help id "vseo" when none was set. It has no effect if help is already
        /// running, because StartProcess checks that first.
        /// </summary>
        public void ShowHelpForm()
        {
            if (string.IsNullOrEmpty(helpId))
                helpId = "vseo";
            StartProcess(x, y, w, h, language, theme, helpClosingShown, this.helpId);
        }

        /// <summary>
        /// Hiding and closing send the same CLOSE command.
        /// </summary>
        public void HideHelpForm()
        {
            SendMessage("System", "CLOSE");
        }

        public void CloseHelpForm()
        {
            SendMessage("System", "CLOSE");
        }

        /// <summary>
        /// While help runs, the geometry is only sent and not stored, so a later start uses the
        /// last values stored while help was off.
        /// </summary>
        public void MoveAndResizeHelpForm(int x, int y, int w, int h)
        {
            if (IsHelpOn())
                SendMessage("Size", string.Format("MOVE:{0};{1};{2};{3}", x, y, w, h));
            else
            {
                this.x = x;
                this.y = y;
                this.w = w;
                this.h = h;
            }
        }

        /// <summary>
        /// Calls within 50 ms of the last accepted one are dropped completely, helpId included.
        /// Calls at 0, 30 and 60 ms: the first is accepted, the 30 ms call is dropped (30 &lt; 50),
        /// and the 60 ms call is accepted.
        /// </summary>
        public void HandleHelpId(string helpId)
        {
            var now = DateTime.Now;
            bool skipMessage = (now - lastSentHelpIdTime).TotalMilliseconds < 50;
            if (skipMessage)
                return;
            lastSentHelpIdTime = now;

            this.helpId = helpId;
            if (IsHelpOn())
                SendMessage("HelpId", "ID:" + helpId);
        }

        /// <summary>
        /// While help runs, the value is sent but not stored, so a restart passes the previously
        /// stored language; Theme and HelpClosingShown below behave the same way.
        /// </summary>
        public void Language(string language)
        {
            if (IsHelpOn())
                SendMessage("Language", "LANG:" + language);
            else
                this.language = language;
        }

        public void Theme(string theme)
        {
            if (IsHelpOn())
                SendMessage("Theme", "THEME:" + theme);
            else
                this.theme = theme;
        }

        public void HelpClosingShown(bool helpClosingShown)
        {
            if (IsHelpOn())
                SendMessage("HelpClosingShown", string.Format("SHOWN:{0}", helpClosingShown));
            else
                this.helpClosingShown = helpClosingShown;
        }

        public void SendMainFormActivated()
        {
            SendMessage("MainFormActivated", "ACTIVATED");
        }

        /// <summary>
        /// Each command kind has its own fixed file name, so existing .tmp and .vseo files of that
        /// name are deleted first and then the message is written as one line to the .tmp file. Any
        /// I/O error is logged to the console and not raised.
        /// </summary>
        void SendMessage(string filename, string message)
        {
            Console.WriteLine("SendMessage() message:" + message);
            string directory = GetHelpIPCDir();
            string fileNameTemp = Path.Combine(directory, filename + ".tmp");
            string fileName = Path.Combine(directory, filename + ".vseo");

            try
            {
                Console.WriteLine("SendMessage() DELETING");
                if (File.Exists(fileNameTemp))
                    File.Delete(fileNameTemp);
                if (File.Exists(fileName))
                    File.Delete(fileName);
                Console.WriteLine("SendMessage() DELETED");

                using (StreamWriter textWriter = File.CreateText(fileNameTemp))
                {
                    textWriter.WriteLine(message);
                }

                Console.WriteLine("SendMessage() SENDING");
                Console.WriteLine("SendMessage() SENT");
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXCEPTION filename:" + filename + " message:" + message);
                Console.WriteLine(ex.ToString());
            }
        }

        public int GetHelpFormWidth()
        {
            return HelpFormWidth;
        }

        public string GetHelpFormScreen()
        {
            return HelpFormScreen;
        }

        /// <summary>
        /// Creates the folder if it is missing on every call, so callers never see a missing
        /// directory; the base path comes from GetUserAppDataApplicationPath.
        /// </summary>
        string GetHelpIPCDir()
        {
            string appDataIPCCommonPath = Spider.DB.DBBuilder.GetUserAppDataApplicationPath();
            string helpIPCDirectory = Path.Combine(appDataIPCCommonPath, "IPC");
            Directory.CreateDirectory(helpIPCDirectory);
            return helpIPCDirectory;
        }
    }
}
