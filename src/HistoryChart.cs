/*
 * A double-buffered user control that plots up to six integer series as line graphs over a hatched
 * background. Callers fill the lists returned by Values1 to Values6 and set Minimum and Maximum.
 * Each paint turns every list into screen points from right to left, scaled between those bounds,
 * draws each curve with its own pen, and then trims every list to 500 entries. Until both bounds
 * have been moved off their defaults, only the background is drawn. The six pens are built in the
 * constructor, replaced by the colour setters and disposed with the control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VidMemWatch 
{
	public class HistoryChart : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One pen per curve, 1 pixel wide, each matching the colour field of the same number; the
		/// control owns them for its whole life.
		/// </summary>
		private Pen pen1;
		private Pen pen2;
		private Pen pen3;
		private Pen pen4;
		private Pen pen5;
		private Pen pen6;

		#region Properties

		public int Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; }
		}

		public int Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; }
		}
		
		/// <summary>
		/// Each colour setter disposes the old pen and builds a new one for its curve, so the new
		/// colour shows from the next paint on.
		/// </summary>
		public Color Color1
		{
			get { return this.colorCurve1; }
			set { this.colorCurve1 = value; this.pen1.Dispose(); this.pen1 = new Pen(this.colorCurve1, 1); }
		}
		public Color Color2
		{
			get { return this.colorCurve2; }
			set { this.colorCurve2 = value; this.pen2.Dispose(); this.pen2 = new Pen(this.colorCurve2, 1); }
		}
		public Color Color3
		{
			get { return this.colorCurve3; }
			set { this.colorCurve3 = value; this.pen3.Dispose(); this.pen3 = new Pen(this.colorCurve3, 1); }
		}
		public Color Color4
		{
			get { return this.colorCurve4; }
			set { this.colorCurve4 = value; this.pen4.Dispose(); this.pen4 = new Pen(this.colorCurve4, 1); }
		}
		public Color Color5
		{
			get { return this.colorCurve5; }
			set { this.colorCurve5 = value; this.pen5.Dispose(); this.pen5 = new Pen(this.colorCurve5, 1); }
		}
		public Color Color6
		{
			get { return this.colorCurve6; }
			set { this.colorCurve6 = value; this.pen6.Dispose(); this.pen6 = new Pen(this.colorCurve6, 1); }
		}

		/// <summary>
		/// These getters return the live lists, not copies, so adding to them changes what the next
		/// paint draws; entries are read back as int, and this control does not repaint itself when
		/// the lists change.
		/// </summary>
		public ArrayList Values1
		{
            get { return this.values1; }
		}

		public ArrayList Values2
		{
			get { return this.values2; }
		}

		public ArrayList Values3
		{
			get { return this.values3; }
		}

		public ArrayList Values4
		{
			get { return this.values4; }
		}

		public ArrayList Values5
		{
			get { return this.values5; }
		}

		public ArrayList Values6
		{
			get { return this.values6; }
		}


		#endregion

		#region Variables

        /// <summary>
        /// Both bounds start at the extreme int values, which the paint handler treats as not set
        /// yet, so both must be set before any curve is drawn.
        /// </summary>
        private int minimum = int.MinValue;
        private int maximum = int.MaxValue;

		private Color colorCurve1 = Color.DarkGreen;
		private Color colorCurve2 = Color.Green;
		private Color colorCurve3 = Color.LightGreen;
		private Color colorCurve4 = Color.Gold;
		private Color colorCurve5 = Color.Yellow;
		private Color colorCurve6 = Color.LightYellow;

		/// <summary>
		/// Sample lists with an initial capacity of 500, matching the trim at the end of the paint
		/// handler; index 0 is drawn at the right edge.
		/// </summary>
		private ArrayList values1 = new ArrayList(500);
		private ArrayList values2 = new ArrayList(500);
		private ArrayList values3 = new ArrayList(500);
		private ArrayList values4 = new ArrayList(500);
		private ArrayList values5 = new ArrayList(500);
		private ArrayList values6 = new ArrayList(500);

		/// <summary>
		/// Scratch point lists, cleared and refilled on every paint; they carry nothing from one
		/// paint to the next.
		/// </summary>
		private ArrayList line1 = new ArrayList();
		private ArrayList line2 = new ArrayList();
		private ArrayList line3 = new ArrayList();
		private ArrayList line4 = new ArrayList();
		private ArrayList line5 = new ArrayList();
		private ArrayList line6 = new ArrayList();

		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor
		public HistoryChart()
		{
			InitializeComponent();
			// Double buffering, with all painting done by this code in WM_PAINT, keeps frequent
			// redraws from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

			pen1 = new Pen(this.colorCurve1, 1);
			pen2 = new Pen(this.colorCurve2, 1);
			pen3 = new Pen(this.colorCurve3, 1);
			pen4 = new Pen(this.colorCurve4, 1);
			pen5 = new Pen(this.colorCurve5, 1);
			pen6 = new Pen(this.colorCurve6, 1);
		}
		#endregion

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The pens are released only on an explicit dispose, not from the finalizer path.
				this.pen1.Dispose();
				this.pen2.Dispose();
				this.pen3.Dispose();
				this.pen4.Dispose();
				this.pen5.Dispose();
				this.pen6.Dispose();
			}
			base.Dispose( disposing );		
		}
		#endregion

		#region Designer generated code
		private void InitializeComponent()
		{
			// 
			// HistoryChart
			// 
			this.Name = "HistoryChart";
			this.Size = new System.Drawing.Size(195, 150);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.HistoryChart_Paint);

		}
		#endregion

		#region Paint
		private void HistoryChart_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

            // The hatch uses ForeColor on BackColor, so those two properties style the grid behind
            // the curves.
            HatchBrush background = new HatchBrush(HatchStyle.DottedDiamond, this.ForeColor, this.BackColor);

            g.FillRectangle(background, 0, 0, Size.Width, Size.Height);
            background.Dispose();

            // A bound still at its default means the scale is unknown; returning here also keeps
            // maximum - minimum from being computed with a sentinel value.
            if (this.maximum == int.MaxValue || this.minimum == int.MinValue)
            {
                return;
            }

			this.line1.Clear();
			this.line2.Clear();
			this.line3.Clear();
			this.line4.Clear();
			this.line5.Clear();
			this.line6.Clear();

			//calculate
			int xValue = Size.Width; //start drawing on width
            int range = this.maximum - this.minimum;
			// Data units per pixel. For example, a range of 1000 and a height of 100 give 10, so y
			// = Minimum + 500 is plotted at 100 - 50 = 50 pixels from the top.
			double yFactor = (1.0 * range) / Size.Height;
			// Each sample takes one pixel column: the first entry sits at x = Width, the next at
			// Width - 1, and so on. With a width of 195 and 300 entries, x runs from 195 down to
			// -104, and the points past the left edge are clipped. Values outside Minimum to
			// Maximum land above or below the control.
			foreach(int y in values1)
			{
				line1.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}
			
			xValue = Size.Width; //start drawing on width
			foreach(int y in values2)
			{
                line2.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}

			xValue = Size.Width; //start drawing on width
			foreach(int y in values3)
			{
				line3.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}

			xValue = Size.Width; //start drawing on width
			foreach(int y in values5)
			{
				line5.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}

			xValue = Size.Width; //start drawing on width
			foreach(int y in values6)
			{
				line6.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}

			xValue = Size.Width; //start drawing on width
			foreach(int y in values4)
			{
				line4.Add(new Point(xValue--, Size.Height - (int)(1.0 * (y - this.minimum) / yFactor)));
			}

			//paint values
			try
			{
				// DrawLines needs at least two points, so a list with zero or one sample is
				// skipped; curves are drawn in order 1 to 6, so later ones paint over earlier ones
				// where they cross.
				if (line1.Count > 1)
				{
					e.Graphics.DrawLines(this.pen1, (Point[])line1.ToArray(typeof(Point)));}
				if (line2.Count > 1)
						e.Graphics.DrawLines(this.pen2, (Point[])line2.ToArray(typeof(Point)));
				if (line3.Count > 1)
						e.Graphics.DrawLines(this.pen3, (Point[])line3.ToArray(typeof(Point)));
				if (line4.Count > 1)
						e.Graphics.DrawLines(this.pen4, (Point[])line4.ToArray(typeof(Point)));
				if (line5.Count > 1)
						e.Graphics.DrawLines(this.pen5, (Point[])line5.ToArray(typeof(Point)));
				if (line6.Count > 1)
						e.Graphics.DrawLines(this.pen6, (Point[])line6.ToArray(typeof(Point)));
			}
			catch (Exception ex)
			{
				// A drawing error is written to the console and the handler carries on, so the
				// trim below still runs.
				Console.WriteLine(ex.ToString());
			}

			// Only the first 500 entries of each list are kept and the rest are cut from the end;
			// because this runs after drawing, a longer list is drawn in full once before it is
			// trimmed.
			if (this.values1.Count > 500)  this.values1.RemoveRange(500,this.values1.Count-500);
			if (this.values2.Count > 500)  this.values2.RemoveRange(500,this.values2.Count-500);
			if (this.values3.Count > 500)  this.values3.RemoveRange(500,this.values3.Count-500);
			if (this.values4.Count > 500)  this.values4.RemoveRange(500,this.values4.Count-500);
			if (this.values5.Count > 500)  this.values5.RemoveRange(500,this.values5.Count-500);
			if (this.values6.Count > 500)  this.values6.RemoveRange(500,this.values6.Count-500);
		}

		#endregion
	}
}
