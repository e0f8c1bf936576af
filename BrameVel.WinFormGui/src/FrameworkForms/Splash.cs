/*
 * Shows a borderless splash window on its own background STA thread, fading it in and later out
 * with a timer. ShowSplashScreen starts the thread, which builds the single Splash instance and
 * runs a message loop for it; the static splash and thread fields track that instance. The Set
 * methods post label text to the splash thread through its saved synchronization context.
 * CloseForm reverses the fade, so the timer closes the window once it is fully transparent.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms
{
	public interface ISplashView : Forms.IView
	{
		void CloseForm();
		void SetCopyright(string copyright);
		void SetVersion(string version);
		void SetVersionType(string versionType);
		void SetFeedback(string feedback);
	}

	public class Splash : Form, ISplash, ISplashView
	{
		#region Public static and const members

		public static void ShowSplashScreen()
		{
			// Make sure it's only launched once.
			if (splash != null)
				return;
			// The thread takes the caller's UI culture so localized text matches. It is a
			// background thread so it does not keep the process alive, and it is STA as Windows
			// Forms requires.
			thread = new Thread(new ThreadStart(Splash.ShowForm));
			thread.CurrentUICulture = CultureInfo.CurrentUICulture;
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();

		}

		public static Splash Instance
		{
			get { return splash; }
		}

		#endregion

		#region Public properties

		#region ISplashView Members

		public Forms.IController Controller
		{
			get { return controller; }
			set { controller = (SplashController)value; }
		}

		#endregion

		#endregion

		#region Private and protected members

		private SplashController controller;
		//Synchronization context for safe updates.
		SynchronizationContext syncCtx;
		private static Splash splash = null;
		private static Thread thread = null;
		/// <summary>
		/// At 50 ms per tick, fading in by 0.05 takes about 20 ticks (1 s), and fading out by 0.08
		/// takes about 13 ticks (0.65 s).
		/// </summary>
		const int timerInterval = 50;

		double opacityIncrement = .05;
		double opacityDecrement = .08;

		private System.Windows.Forms.Timer timer;
		private Label lblVersion;
		private Label lblCopyright;
		private Label lblVersionType;
		private Label lblFeedback;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Ctors

		private Splash()
		{
			InitializeComponent();
			Opacity = 0;
			timer.Interval = timerInterval;
			timer.Start();
			lblCopyright.Text = string.Empty;
			lblFeedback.Text = string.Empty;
			lblVersion.Text = string.Empty;
			lblVersionType.Text = string.Empty;

			//Save the synchronization context.
			syncCtx = SynchronizationContext.Current;
			// Falls back to a new context when none is installed on the constructing thread, which
			// is the splash thread.
			if (syncCtx == null)
			{
				syncCtx = new WindowsFormsSynchronizationContext();
			}
			var splashColor = Color.FromArgb(0x4F, 0xAA, 0x22);
			lblCopyright.ForeColor = splashColor;
			lblFeedback.ForeColor = splashColor;
			lblVersion.ForeColor = splashColor;
			lblVersionType.ForeColor = splashColor;
		}

		#endregion

		#region Functional methods

		public void CloseForm()
		{
			Thread fading = null;
			if (splash != null)
			{
				if (!splash.IsDisposed)
				{
					// A negative increment makes timer_Tick fade the window out and then close it.
					// The statics are cleared so another splash can be started.
					splash.opacityIncrement = -splash.opacityDecrement;
					fading = thread;
				}
			}
			thread = null;
			splash = null;
			// Under Mono both UI threads read one X connection: a window that scrolls on the
			// caller's thread while the splash fades can wait forever for an event the splash's
			// thread takes, so the caller goes on once the splash has closed.
			if (fading != null && fading != Thread.CurrentThread && Type.GetType("Mono.Runtime") != null)
				fading.Join();
		}


		//This call backs the calling thread and changes the control..
		private void ChangeControlTextAsyn(Control control, string text)
		{
			if (syncCtx != null)
			{
				SynchronizationContextTrait.SafePost(syncCtx,
				state =>
				{ 
					// The post runs later on the splash thread, when the window may already be
					// closed or may not yet have a handle.
					if(control!=null && control.IsHandleCreated && !control.IsDisposed)
					{
						control.Text = text;
					}
				},
					null);
			}
		}



		#endregion

		#region Splash background "form"

		private static void ShowForm()
		{
			splash = new Splash();
			Application.Run(splash);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			if (opacityIncrement > 0)
			{
				if (Opacity < 1) Opacity += opacityIncrement;
			}
			else
			{
				if (Opacity > 0) Opacity += opacityIncrement;
				else
				{
					Close();
				}
			}
		}

		#endregion


		#region ISplashView Members

		public void SetVersionType(string versionType)
		{
			// Goes through the static instance, so calls made before the splash exists or after
			// CloseForm do nothing.
			if (splash == null)
				return;
			ChangeControlTextAsyn(splash.lblVersionType, versionType);
		}

		public void SetCopyright(string copyright)
		{
			if (splash == null)
				return;
			ChangeControlTextAsyn(splash.lblCopyright, copyright);
		}

		public void SetFeedback(string feedback)
		{
			if (splash == null)
				return;
			ChangeControlTextAsyn(splash.lblFeedback, feedback);
		}

		public void SetVersion(string version)
		{
			if (splash == null)
				return;
			ChangeControlTextAsyn(splash.lblVersion, version);
		}

		#endregion

		#region Designer code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblVersionType = new System.Windows.Forms.Label();
			this.lblFeedback = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// lblVersion
			// 
			this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.ForeColor = System.Drawing.Color.Black;
			this.lblVersion.Location = new System.Drawing.Point(12, 9);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(231, 13);
			this.lblVersion.TabIndex = 6;
			this.lblVersion.Text = "lblVersion";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.ForeColor = System.Drawing.Color.Black;
			this.lblCopyright.Location = new System.Drawing.Point(12, 25);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(228, 16);
			this.lblCopyright.TabIndex = 5;
			this.lblCopyright.Text = "lblCopyright";
			// 
			// lblVersionType
			// 
			this.lblVersionType.BackColor = System.Drawing.Color.Transparent;
			this.lblVersionType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersionType.ForeColor = System.Drawing.Color.Black;
			this.lblVersionType.Location = new System.Drawing.Point(139, 266);
			this.lblVersionType.Name = "lblVersionType";
			this.lblVersionType.Size = new System.Drawing.Size(405, 20);
			this.lblVersionType.TabIndex = 7;
			this.lblVersionType.Text = "lblVersionType";
			this.lblVersionType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFeedback
			// 
			this.lblFeedback.AutoSize = true;
			this.lblFeedback.BackColor = System.Drawing.Color.Transparent;
			this.lblFeedback.ForeColor = System.Drawing.Color.Black;
			this.lblFeedback.Location = new System.Drawing.Point(65, 273);
			this.lblFeedback.Name = "lblFeedback";
			this.lblFeedback.Size = new System.Drawing.Size(65, 13);
			this.lblFeedback.TabIndex = 9;
			this.lblFeedback.Text = "lblFeedback";
			// 
			// Splash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = BrameVel.WinFormGui.Properties.Resources.BrameVel_Logo_600x300;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(600, 300);
			this.Controls.Add(this.lblFeedback);
			this.Controls.Add(this.lblVersionType);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblCopyright);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Splash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Splash";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
