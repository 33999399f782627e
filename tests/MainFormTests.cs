/*
 * Drives MainForm end to end against VMWH, which here reads its cards from a temporary file named
 * by the VMWH_CARDS environment variable. Each test writes the cards and shows the form so that
 * Load reads card 1. It then checks the bars, captions and chart series. One test also opens the
 * About dialog through the menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The forms share one display and the VMWH stand-in one card file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VidMemWatch.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own temporary file and
	/// Dispose deletes it afterwards.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		const int MB = 1048576;
		string path = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(path);
		}

		/// <summary>
		/// Writes the cards for the VMWH stand-in and starts the main window, which reads card 1.
		/// </summary>
		MainForm Open(params string[] cards)
		{
			// Each line is one card: local free, local total, system free, system total. A line
			// with only the first two values, such as "1 8", gives a card without system memory.
			File.WriteAllLines(path, cards);
			Environment.SetEnvironmentVariable("VMWH_CARDS", path);
			MainForm form = new MainForm();
			// Show raises Load, whose SelectedIndex = 0 reads card 1 before Show returns.
			form.Show();
			return form;
		}

		[Fact]
		public void StartReadsCardOneIntoBarsAndChart()
		{
			// Local used is 8 - 3 = 5 MB, system used is 16 - 1 = 15 MB, and the chart maximum is
			// the larger total, 16 MB.
			using (MainForm form = Open(3 * MB + " " + 8 * MB + " " + 1 * MB + " " + 16 * MB, "1 2 3 4"))
			{
				Assert.Equal(new object[] { "Card 1", "Card 2" }, form.comboBoxCard.Items.Cast<object>());
				Assert.Equal(8 * MB, form.inticatorLocal.Maximum);
				Assert.Equal(5 * MB, form.inticatorLocal.Value);
				Assert.Equal("Local 5 / 8 MB", form.inticatorLocal.Text);
				Assert.Equal(16 * MB, form.inticatorSystem.Maximum);
				Assert.Equal(15 * MB, form.inticatorSystem.Value);
				Assert.Equal("System 15 / 16 MB", form.inticatorSystem.Text);
				HistoryChart chart = form.historyChart;
				Assert.Equal(16 * MB, chart.Maximum);
				Assert.Equal(new object[] { 8 * MB, 5 * MB, 3 * MB, 16 * MB, 15 * MB, 1 * MB },
					new object[] { chart.Values1[0], chart.Values2[0], chart.Values3[0], chart.Values4[0], chart.Values5[0], chart.Values6[0] });
			}
		}

		[Fact]
		public void ChoosingCardClearsHistoryAndReadsThatCard()
		{
			using (MainForm form = Open("1 8 2 16", "10 40 20 30"))
			{
				// A marker that must vanish when the card changes, leaving Values1 with only card
				// 2's total, 40.
				form.historyChart.Values1.Add(99);
				form.comboBoxCard.SelectedIndex = 1;
				HistoryChart chart = form.historyChart;
				// Card 2 is "10 40 20 30": local used is 40 - 10 = 30, and system used is 30 - 20
				// = 10.
				Assert.Equal(30, form.inticatorLocal.Value);
				Assert.Equal(10, form.inticatorSystem.Value);
				Assert.Equal(new object[] { 40 }, chart.Values1.ToArray());
				Assert.Equal(new object[] { 20 }, chart.Values6.ToArray());
			}
		}

		[Fact]
		public void CardWithoutSystemMemoryShowsNotAvailable()
		{
			using (MainForm form = Open("1 8"))
			{
				Assert.Equal("System n/a", form.inticatorSystem.Text);
				Assert.Equal(7, form.inticatorLocal.Value);
				// The failed system read leaves its total at 0, so the maximum is max(8, 0) = 8.
				Assert.Equal(8, form.historyChart.Maximum);
				Assert.Equal(new object[] { 7 }, form.historyChart.Values2.ToArray());
				Assert.Empty(form.historyChart.Values4);
				Assert.Empty(form.historyChart.Values5);
				Assert.Empty(form.historyChart.Values6);
			}
		}

		[Fact]
		public void AboutOpensFromMenuWithPictureAndClosesWithCancel()
		{
			using (MainForm form = Open("1 8"))
			{
				AboutForm about = null;
				System.Drawing.Image picture = null;
				EventHandler close = delegate
				{
					about = Application.OpenForms.OfType<AboutForm>().FirstOrDefault();
					if (about != null)
					{
						picture = about.Controls.OfType<PictureBox>().Single().Image;
						((Button)about.CancelButton).PerformClick();
					}
				};
				// ShowDialog blocks PerformClick until the dialog closes. Its modal loop raises
				// Idle, where the handler grabs the picture and presses Cancel.
				Application.Idle += close;
				form.menuItemAbout.PerformClick();
				Application.Idle -= close;
				Assert.NotNull(picture);
				Assert.Equal(DialogResult.Cancel, about.DialogResult);
			}
		}
	}
}
