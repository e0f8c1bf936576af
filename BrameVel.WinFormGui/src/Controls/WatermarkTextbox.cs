/*
 * Shows a grey hint in an empty text box by sending the native cue-banner message with the
 * Watermark text. That message needs a window handle, so a value set earlier is only stored, and
 * OnHandleCreated sends it once the handle exists, including after the handle is recreated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace BrameVel.WinFormGui.Controls
{
	class WatermarkTextbox : TextBox
	{
		private string watermark;

		#region Public

		[Localizable(true)]
		public string Watermark
		{
			get { return watermark; }
			set
			{
				watermark = value;
				UpdateWatermark();
			}
		}

		#endregion

		#region private

		private void UpdateWatermark()
		{
			// Mono has no user32 to take the native message: the box stays without its hint there
			if (IsHandleCreated && watermark != null && watermark.Trim().Length > 0 && Type.GetType("Mono.Runtime") == null)
			{
				// A wParam of 1 keeps the hint visible while the empty box has focus.
				NativeMethods.SendMessage(Handle, NativeMethods.EM_SETCUEBANNER, (IntPtr)1, watermark);
			}
		}

		#endregion

		#region overrides

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateWatermark();
		}

		#endregion

		#region - inner classes -

		private static class NativeMethods
		{
			private const uint ECM_FIRST = 0x1500;

			internal const uint EM_SETCUEBANNER = ECM_FIRST + 1;

#pragma warning disable 1591
			[DllImportAttribute("user32.dll", CharSet = CharSet.Unicode)]
			public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam,
													[MarshalAs(UnmanagedType.LPWStr), In]string lParam);
#pragma warning restore 1591
		}


		#endregion
	}
}
