/*
 * Draws a sunken-edged vertical gauge made of 2-pixel rows, lit from the bottom in proportion to
 * Value between Minimum and Maximum, with the control's Text centred beneath it. Every property
 * setter calls Invalidate, and OnPaint draws the caption first and then the bar, both sized from
 * the client area and the font height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
	
namespace VidMemWatch
{
	/// <summary>
	/// Inticator Class: Custom Control
	/// </summary>
	class Inticator : System.Windows.Forms.UserControl
	{
		//Variables	
		int maximum;
		int minimum;
		int value;
		int graphWidth;

		public Inticator()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

			maximum = int.MaxValue;
			minimum = 0;
			value = 0;
			// Default bar width in pixels; the bar is centred horizontally.
			graphWidth = 33;
		}

		//Sunken client edge
		protected override CreateParams CreateParams 
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x00000200;
				return cp;
			}
		}

		#region Properties
		//Maximum Value
		public int Maximum
		{
			get { return maximum; }
			set 
			{ 
				maximum = value;
				this.Invalidate();
			}
		}
		//Minimum Value
		public int Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				this.Invalidate();
			}
		}
		//Current Value
		public int Value
		{
			get { return this.value; }
			set
			{
				// Value must lie within the current bounds, inclusive; changing Minimum or Maximum
				// later does not recheck the stored value.
				if (value < minimum || value > maximum)
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.value = value;
					this.Invalidate();
				}
			}
		}
		//Width of the Graph
		public int GraphWidth
		{
			get { return graphWidth; }
			set
			{
				graphWidth = value;
				this.Invalidate();
			}
		}
		#endregion

		//Paint event
		protected override void OnPaint(PaintEventArgs e) 
		{
			DrawText(e);
			DrawBar (e);
		}
		
		private void DrawText (PaintEventArgs e)
		{
			//Calculate a rectangle for the text
			RectangleF rect = new RectangleF (0, this.ClientSize.Height - this.Font.Height - 5, this.ClientSize.Width, this.Font.Height);

			//Text should be centered
			StringFormat style = new StringFormat(StringFormatFlags.NoWrap);
			style.Alignment = StringAlignment.Center;

			//Paint the Text
			SolidBrush textBrush = new SolidBrush(this.ForeColor);
			e.Graphics.DrawString(this.Text, this.Font, textBrush, rect, style);
			textBrush.Dispose();
			style.Dispose();
		}

		private void DrawBar (PaintEventArgs e)
		{
			//Bar2
			byte barColor2red = (byte)(this.ForeColor.R / 2);
			byte barColor2green = (byte)(this.ForeColor.G / 2);
			byte barColor2blue = (byte)(this.ForeColor.B / 2);
			Color barColor2 = Color.FromArgb(barColor2red, barColor2green, barColor2blue);
			SolidBrush barBrush2 = new SolidBrush(barColor2);
			
			//Bar1
			SolidBrush barBrush1 = new SolidBrush(this.ForeColor);
			
			//Maximum, Minimum and Current Value as scaled values with height
			int width = this.ClientSize.Width;
			int height = this.ClientSize.Height;
			int ySize = height - this.Font.Height - 15;
			int xCount = ySize / 3;
			int barOffset = (width - this.graphWidth) / 2;
			int barHeight = height - this.Font.Height - 11;
			//number of columns to fill
			int tickCount = (int)Math.Ceiling((value - minimum) * 1.0 / ((maximum - minimum * 1.0) / xCount));

			int yPos;
			//Paint Columns
			for (int i = 0; i < xCount; i++)
			{
				// Rows step upward from barHeight at a 3-pixel pitch and are each 2 pixels tall,
				// leaving a 1-pixel gap between them.
				yPos = barHeight - i * 3 - 1;
				if (i < tickCount)
				{
					e.Graphics.FillRectangle(barBrush1, barOffset, yPos, this.graphWidth+1, 2);
				}
				else
				{
					e.Graphics.FillRectangle(barBrush2, barOffset, yPos, this.graphWidth+1, 2);
				}
			}

			//Paint Separation Line
			int barCenter = barOffset + graphWidth / 2;
			// A BackColor line down the middle of the bar, spanning ySize pixels, splits it into
			// two columns.
			Pen separator = new Pen(this.BackColor, 1);
			e.Graphics.DrawLine(separator, new Point(barCenter, barHeight), new Point(barCenter, barHeight - ySize));
			separator.Dispose();
			barBrush1.Dispose();
			barBrush2.Dispose();
		}
	}
}
