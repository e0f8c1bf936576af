/*
 * Exchanges one-line text messages with the main application through files in an IPC folder under
 * the user's application data. Incoming messages arrive as *.tmp files. The watcher's Created
 * event reads and deletes each file, then runs the command on the captured synchronization
 * context, where it updates shared state or calls the view. Outgoing messages are written as .tmph
 * files named after the event. A single static instance, created by the factory, holds the
 * language, theme and closing-notice flag that the help controller reads. StartIPC must run before
 * any message is handled.
 */
using System;
using System.IO;
using System.Threading;

namespace BrameVelHelp
{
    public interface IHelpFormIPCView
    {
        void DoShow();
        void DoHide();
        void DoClose();
        void DoMoveAndResize(int x, int y, int w, int h);
        void DoHelpId(string helpId);
        void DoLanguageChanged(string language);
        void DoThemeChanged();
        void DoMainFormActivated();
    }

    public class HelpFormIPCController
    {
        IHelpFormIPCView view;
        FileSystemWatcher watcher;
        /// <summary>
        /// Set once by the factory; Instance stays null until then, and GetHelpIPCDir depends on
        /// it.
        /// </summary>
        static HelpFormIPCController instance;
        public string CurrentLanguage { get; set; }
        public string CurrentTheme { get; set; }
        public bool HelpClosingShown { get; set; }
        public static HelpFormIPCController Instance { get { return instance; } }
        SynchronizationContext syncContext = null;
        readonly object receiving = new object();

        public static HelpFormIPCController HelpFormIPCControllerFactory(IHelpFormIPCView view)
        {
            // Later calls return the first instance and ignore their view argument.
            if (instance == null)
                instance = new HelpFormIPCController(view);

            return instance;
        }

        private HelpFormIPCController(IHelpFormIPCView view)
        {
            this.view = view;
        }

        public void StartIPC()
        {
            // Handlers run on the thread that called StartIPC; with no current context, the base
            // SynchronizationContext runs Send inline on the watcher's thread.
            syncContext = SynchronizationContext.Current;
            if (syncContext == null)
                syncContext = new SynchronizationContext();

            //fileSystemWatcher1
            //------------------
            string path = GetHelpIPCDir();
            string filter = "*.tmp";
            watcher = new FileSystemWatcher(path, filter);
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            watcher.Created += new FileSystemEventHandler(Fsw_Created);

            // Blocks for up to 100 ms waiting for a rename before events are enabled.
            watcher.WaitForChanged(WatcherChangeTypes.Renamed, 100);
            // Created events are raised only from here on.
            watcher.EnableRaisingEvents = true;
        }

        public void StopIPC()
        {
            // Removing a new delegate for the same method and target detaches the earlier one; the
            // watcher is then disposed, which stops it, and StartIPC creates a new one.
            watcher.Created -= new FileSystemEventHandler(Fsw_Created);
            watcher.Dispose();
        }

        private void Fsw_Created(object sender, FileSystemEventArgs e)
        {
            // One file is read and handled at a time: a SHOWN that the main program writes just
            // before CLOSE is then either handled already or still unread when CLOSE comes.
            lock (receiving)
                Receive(e);
        }

        private void Receive(FileSystemEventArgs e)
        {
            // e.Name is relative to the watched folder; ReceiveMessage joins it to the path again.
            string fileName = e.Name;
            string message = ReceiveMessage(fileName);
            if (message == null)
                return;

            // Send blocks the watcher thread until the command has run on the captured context.
            syncContext.Send(new SendOrPostCallback(o =>
            {
                if (message == "SHOW")
                    view.DoShow();
                else if (message == "HIDE")
                    view.DoHide();
                else if (message == "CLOSE")
                {
                    // A SHOWN still unread tells that the main program has just asked the
                    // closing question itself, so help does not ask it again.
                    string shown = ReceiveMessage("HelpClosingShown.tmp");
                    if (shown != null)
                        HelpClosingShown = bool.Parse(shown.Substring(6));
                    view.DoClose();
                }
                else if (message.StartsWith("MOVE:"))
                {
                    try
                    {
                        // Example: MOVE:10;20;800;600 gives x 10, y 20, width 800 and height 600;
                        // fewer than four parts or non-numeric text throws, and the message is
                        // dropped.
                        message = message.Substring(5);
                        string[] parts = message.Split(';');
                        int x = int.Parse(parts[0]);
                        int y = int.Parse(parts[1]);
                        int w = int.Parse(parts[2]);
                        int h = int.Parse(parts[3]);
                        view.DoMoveAndResize(x, y, w, h);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (message.StartsWith("ID:"))
                {
                    message = message.Substring(3);
                    view.DoHelpId(message);
                }
                else if (message.StartsWith("LANG:"))
                {
                    message = message.Substring(5);
                    // Stored before the view is told, so GetLanguageName in the help controller
                    // reads the new value.
                    CurrentLanguage = message;
                    view.DoLanguageChanged(message);
                }
                else if (message.StartsWith("THEME:"))
                {
                    message = message.Substring(6);
                    // Stored first because DoThemeChanged leads to GetUri, which reads
                    // CurrentTheme.
                    CurrentTheme = message;
                    view.DoThemeChanged();
                }
                else if (message.StartsWith("SHOWN:"))
                {
                    message = message.Substring(6);
                    // bool.Parse accepts only true or false, in any letter case.
                    HelpClosingShown = bool.Parse(message);
                }
                else if (message == "ACTIVATED")
                {
                    view.DoMainFormActivated();
                }
            }), null);
        }

        /// <summary>
        /// Returns the file's first line, or null when the file no longer exists or cannot be read.
        /// </summary>
        public string ReceiveMessage(string fileName)
        {
            string path = GetHelpIPCDir();
            fileName = Path.Combine(path, fileName ?? "");

            if (!File.Exists(fileName))
                return null;

            // Waits 100 ms so the writer can finish the file before it is opened.
            System.Threading.Thread.Sleep(100);

            string message = null;
            try
            {
                using (StreamReader sr = File.OpenText(fileName))
                {
                    message = sr.ReadLine();
                }
                Console.WriteLine("ReceiveMessage() DELETING");
                // Deleting lets the same name be created again and raise a new Created event.
                File.Delete(fileName);
                Console.WriteLine("ReceiveMessage() DELETED");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            // A read failure leaves message null; if only the delete fails, the message is still
            // returned.
            return message;
        }

        public event EventHandler MessageReceived;

        void OnMessageReceived(object sender, EventArgs e)
        {
            EventHandler eh = MessageReceived;
            eh?.Invoke(sender, e);
        }

        static string CombineApplicationDataPath(string path)
        {
            // Result is ApplicationData, then ProducerDir, then ApplicationDir.
            return Path.Combine(Path.Combine(path, Consts.ProducerDir), Consts.ApplicationDir);
        }

        public string GetUserAppDataApplicationPath()
        {
            string envAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return CombineApplicationDataPath(envAppDataPath);
        }

        public void SendHelpFormClosed(int helpFormWidth, string screenName)
        {
            // Example: width 400 on screen \\.\DISPLAY1 sends CLOSED:400;\\.\DISPLAY1.
            SendMessage("HelpFormClosed", "CLOSED:" + helpFormWidth + ";" + screenName);
        }

        public void SendHelpFormSizeChanged(int helpFormWidth)
        {
            SendMessage("HelpFormSizeChanged", "SIZED:" + helpFormWidth);
        }

        public void SendHelpClosingShown()
        {
            // The bool is formatted as True or False, which bool.Parse reads back.
            SendMessage("HelpClosingShown", String.Format("SHOWN:{0}", HelpClosingShown));
        }

        public void SendShowHelpAtStartup(bool showHelpAtStartup)
        {
            SendMessage("ShowHelpAtStartup", "STARTUP:" + showHelpAtStartup);
        }

        public void SendHelpFormActivated()
        {
            SendMessage("HelpFormActivated", "ACTIVATED");
        }

        private void SendMessage(string filename, string message)
        {
            Console.WriteLine("SendMessage() message:" + message);

            string path = GetHelpIPCDir();
            // Any earlier file of either name is deleted first, so the .tmph file is always newly
            // created.
            string fileNameh = Path.Combine(path, filename + ".tmph");
            string fileNamei = Path.Combine(path, filename + ".vseoh");

            try
            {
                Console.WriteLine("SendMessage() DELETING");
                if (File.Exists(fileNameh))
                    File.Delete(fileNameh);
                if (File.Exists(fileNamei))
                    File.Delete(fileNamei);
                Console.WriteLine("SendMessage() DELETED");

                // Write failures are printed to the console and not reported to the caller.
                using (StreamWriter writer = File.CreateText(fileNameh))
                {
                    writer.WriteLine(message);
                }

                Console.WriteLine("SendMessage() SENDING");
                Console.WriteLine("SendMessage() SENT");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private string GetHelpIPCDir()
        {
            // Depends on Instance, so the factory must have run first.
            string appDataPath = Instance.GetUserAppDataApplicationPath();
            string path = Path.Combine(appDataPath, "IPC");

            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(path);

            return path;
        }
    }
}
