/*
 * Shows video memory use for one of the cards that VMWH reports, in two bars and a history chart.
 * Load initialises VMWH, lists the cards and selects the first one, which triggers the first read.
 * Only after that does the once-a-second timer start, and each tick repeats the read. Picking
 * another card clears the chart's six series before that card is read. Closing the form stops the
 * timer before VMWH is closed, so no read can follow the close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VidMemWatch
{
	/// <summary>
	/// Main window. Once a second the timer reads the chosen card through VMWH into the two bars
	/// and the history chart.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemHelp;
		internal System.Windows.Forms.MenuItem menuItemAbout;
		internal System.Windows.Forms.ComboBox comboBoxCard;
		internal VidMemWatch.Inticator inticatorLocal;
		internal VidMemWatch.Inticator inticatorSystem;
		internal VidMemWatch.HistoryChart historyChart;
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Owns the timer, so disposing this container in Dispose also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.comboBoxCard = new System.Windows.Forms.ComboBox();
			this.inticatorLocal = new VidMemWatch.Inticator();
			this.inticatorSystem = new VidMemWatch.Inticator();
			this.historyChart = new VidMemWatch.HistoryChart();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuItemHelp});
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 0;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemAbout});
			this.menuItemHelp.Text = "?";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 0;
			this.menuItemAbout.Text = "About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// comboBoxCard
			// 
			this.comboBoxCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCard.Location = new System.Drawing.Point(8, 8);
			this.comboBoxCard.Name = "comboBoxCard";
			this.comboBoxCard.Size = new System.Drawing.Size(120, 21);
			this.comboBoxCard.TabIndex = 0;
			this.comboBoxCard.SelectedIndexChanged += new System.EventHandler(this.comboBoxCard_SelectedIndexChanged);
			// 
			// inticatorLocal
			// 
			this.inticatorLocal.BackColor = System.Drawing.Color.Black;
			this.inticatorLocal.ForeColor = System.Drawing.Color.LimeGreen;
			this.inticatorLocal.Location = new System.Drawing.Point(8, 36);
			this.inticatorLocal.Name = "inticatorLocal";
			this.inticatorLocal.Size = new System.Drawing.Size(120, 160);
			this.inticatorLocal.TabIndex = 1;
			// 
			// inticatorSystem
			// 
			this.inticatorSystem.BackColor = System.Drawing.Color.Black;
			this.inticatorSystem.ForeColor = System.Drawing.Color.Gold;
			this.inticatorSystem.Location = new System.Drawing.Point(136, 36);
			this.inticatorSystem.Name = "inticatorSystem";
			this.inticatorSystem.Size = new System.Drawing.Size(120, 160);
			this.inticatorSystem.TabIndex = 2;
			// 
			// historyChart
			// 
			this.historyChart.BackColor = System.Drawing.Color.Black;
			this.historyChart.ForeColor = System.Drawing.Color.DimGray;
			this.historyChart.Location = new System.Drawing.Point(264, 36);
			this.historyChart.Minimum = 0;
			this.historyChart.Name = "historyChart";
			this.historyChart.Size = new System.Drawing.Size(300, 160);
			this.historyChart.TabIndex = 3;
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(572, 204);
			this.Controls.Add(this.historyChart);
			this.Controls.Add(this.inticatorSystem);
			this.Controls.Add(this.inticatorLocal);
			this.Controls.Add(this.comboBoxCard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "Video Memory Watcher";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Windows Forms expects its UI thread to run in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// GetCardCount is called only when Init succeeds, so a failed Init counts as no cards.
			int cards = VMWH.Init() ? VMWH.GetCardCount() : 0;
			if (cards < 1)
			{
				MessageBox.Show(this, "No video memory information is available.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Closed once Load is over: a form closed inside its own Load breaks under Mono.
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			for (int i = 1; i <= cards; i++)
			{
				this.comboBoxCard.Items.Add("Card " + i);
			}
			// Setting the index raises SelectedIndexChanged, so card 1 is read at once rather than
			// on the first tick. The timer starts only after a card is selected, so ReadCard never
			// runs with index -1.
			this.comboBoxCard.SelectedIndex = 0;
			this.timer.Enabled = true;
		}

		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			// Stopped first so that no tick reads from VMWH after it has been closed.
			this.timer.Enabled = false;
			VMWH.Close();
		}

		private void comboBoxCard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The history belongs to the previous card, and keeping it would join two cards'
			// curves.
			this.historyChart.Values1.Clear();
			this.historyChart.Values2.Clear();
			this.historyChart.Values3.Clear();
			this.historyChart.Values4.Clear();
			this.historyChart.Values5.Clear();
			this.historyChart.Values6.Clear();
			ReadCard();
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			ReadCard();
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			about.Dispose();
		}

		/// <summary>
		/// Reads the chosen card into both bars and, for each memory that can be read, its total,
		/// used and free curves.
		/// </summary>
		private void ReadCard()
		{
			// The index is zero-based, so the item "Card 1" is id 0.
			int id = this.comboBoxCard.SelectedIndex;
			int localFree = 0, localTotal = 0, systemFree = 0, systemTotal = 0;
			bool local = VMWH.GetLocalVideoRam(id, ref localFree, ref localTotal);
			bool system = VMWH.GetSystemVideoRam(id, ref systemFree, ref systemTotal);

			ShowBar(this.inticatorLocal, "Local", local, localFree, localTotal);
			ShowBar(this.inticatorSystem, "System", system, systemFree, systemTotal);

			// A failed read leaves its total at 0, so the scale follows the other memory. With 8
			// MB local and 16 MB system, the maximum is 16 MB.
			this.historyChart.Maximum = Math.Max(localTotal, systemTotal);
			if (local)
			{
				// The newest sample goes first. Values1 to Values3 hold local total, used and
				// free, and Values4 to Values6 hold the same for system memory. A memory that
				// cannot be read adds nothing to its series.
				this.historyChart.Values1.Insert(0, localTotal);
				this.historyChart.Values2.Insert(0, localTotal - localFree);
				this.historyChart.Values3.Insert(0, localFree);
			}
			if (system)
			{
				this.historyChart.Values4.Insert(0, systemTotal);
				this.historyChart.Values5.Insert(0, systemTotal - systemFree);
				this.historyChart.Values6.Insert(0, systemFree);
			}
			this.historyChart.Invalidate();
		}

		/// <summary>
		/// VMWH counts bytes; the caption shows used and total in MB.
		/// </summary>
		private void ShowBar(Inticator bar, string name, bool read, int free, int total)
		{
			if (read)
			{
				// Value is checked against the range, so Maximum goes first.
				bar.Maximum = total;
				bar.Value = total - free;
				// Integer division truncates: 5 MB used of 8 MB reads "Local 5 / 8 MB", while 1.5
				// MB used would show as 1.
				bar.Text = name + " " + (total - free) / 1048576 + " / " + total / 1048576 + " MB";
			}
			else
			{
				bar.Text = name + " n/a";
			}
			// A new caption alone does not repaint the bar.
			bar.Invalidate();
		}
	}
}
