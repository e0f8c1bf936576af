/*
 * Keeps a number box and a slider showing the same value, and raises one ValueChanged event for
 * each change made through either. The slider works in whole numbers, so values, limits and steps
 * reach it through an int cast that drops any fraction. A shared flag blocks both change handlers
 * until Load, and while one control is being updated from the other. This stops the two controls
 * from feeding changes back to each other in a loop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
	public partial class NumericPicker : UserControl, ISupportInitialize
	{
		private bool processEvents;


		public NumericPicker()
		{
			InitializeComponent();
			// Mono's number box spans its text box under the spinner too, where a right-aligned value hides.
			if (Type.GetType("Mono.Runtime") != null)
				nud.TextAlign = HorizontalAlignment.Left;
		}

		private void NumericPicker_Load(object sender, EventArgs e)
		{
			processEvents = true;
		}

		/// <summary>
		/// Before Load, setting the value updates both controls without raising ValueChanged;
		/// afterwards the number box's handler raises it. A value of 7.9 shows as 7 on the slider.
		/// </summary>
		public decimal Value
		{
			get
			{
				return nud.Value;
			}
			set
			{
				nud.Value = value;
				trackBar.Value = (int)value;
			}
		}

		public decimal Minimum
		{
			get
			{
				return nud.Minimum;
			}
			set
			{
				nud.Minimum = value;
				trackBar.Minimum = (int)value;
			}
		}

		public decimal Maximum
		{
			get
			{
				return nud.Maximum;
			}
			set
			{
				nud.Maximum = value;
				trackBar.Maximum = (int)value;
			}
		}

		/// <summary>
		/// One slider step equals the box's increment with its fraction dropped, so an increment of
		/// 2.5 gives slider steps of 2.
		/// </summary>
		public decimal Increment
		{
			get
			{
				return nud.Increment;
			}
			set
			{
				nud.Increment = value;
				trackBar.SmallChange = (int)value;
				trackBar.LargeChange = (int)value;
				trackBar.TickFrequency = (int)value;
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return nud.DecimalPlaces;
			}
			set
			{
				nud.DecimalPlaces = value;
			}
		}

		public Color SliderBackColor
		{
			get
			{
				return trackBar.BackColor;
			}
			set
			{
				trackBar.BackColor = value;
			}
		}

		private void nud_ValueChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;

			processEvents = false;
			trackBar.Value = (int)nud.Value;
			processEvents = true;

			OnValueChanged(this, EventArgs.Empty);
		}

		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;
			
			processEvents = false;
			nud.Value = trackBar.Value;
			processEvents = true;

			OnValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Snaps a dragged slider to the nearest multiple of SmallChange, but only when the box
		/// shows no decimal places. With SmallChange 5, a value of 13 gives (13+2)/5*5 = 15 and 12
		/// gives 10. The result is then clamped to the slider's range. Setting it raises the
		/// slider's ValueChanged, which copies the value to the box.
		/// </summary>
		private void trackBar_Scroll(object sender, EventArgs e)
		{
			if (DecimalPlaces != 0)
				return;
			
			// arrotondare in base al frequency..
			if (trackBar.Value % trackBar.SmallChange != 0)
			{
				// arrotondo

				int value = trackBar.SmallChange * ((trackBar.Value + trackBar.SmallChange / 2) / trackBar.SmallChange);

				if (value < trackBar.Minimum)
					value = trackBar.Minimum;
				if (value > trackBar.Maximum)
					value = trackBar.Maximum;

				trackBar.Value = value;
			}

		}

		public event EventHandler ValueChanged;

		private void OnValueChanged(object sender, EventArgs e)
		{
			EventHandler handler = ValueChanged;
			if (handler != null)
				handler(sender, e);
		}

		#region ISupportInitialize Members

		/// <summary>
		/// Passes initialisation batching on to both inner controls, so both hold back their range
		/// checks until EndInit.
		/// </summary>
		public void BeginInit()
		{
			nud.BeginInit();
			trackBar.BeginInit();
		}

		public void EndInit()
		{
			nud.EndInit();
			trackBar.EndInit();
		}

		#endregion
	}
}
