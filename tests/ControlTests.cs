/*
 * Exercises the two custom controls without showing a window: Inticator's range check on Value,
 * and HistoryChart's painting driven through DrawToBitmap. The chart tests show that painting both
 * trims each series and maps values between Minimum and Maximum onto the chart's height.
 */
using System;
using System.Drawing;
using Xunit;

namespace VidMemWatch.Tests
{
	public class ControlTests
	{
		[Fact]
		public void InticatorValueOutsideRangeThrows()
		{
			Inticator bar = new Inticator();
			bar.Minimum = 10;
			bar.Maximum = 20;
			// Both ends of the range are inclusive: 9 and 21 lie outside 10 to 20, while 20 is
			// accepted.
			Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = 9);
			Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = 21);
			bar.Value = 20;
			Assert.Equal(20, bar.Value);
		}

		[Fact]
		public void PaintTrimsHistoryToFiveHundred()
		{
			HistoryChart chart = new HistoryChart();
			chart.Minimum = 0;
			chart.Maximum = 100;
			System.Collections.ArrayList[] lists = { chart.Values1, chart.Values2, chart.Values3, chart.Values4, chart.Values5, chart.Values6 };
			foreach (System.Collections.ArrayList list in lists)
			{
				for (int i = 0; i < 501; i++)
				{
					// Using i % 100 keeps every point inside 0 to 100, and 501 points is one more
					// than the chart keeps.
					list.Add(i % 100);
				}
			}
			using (Bitmap bitmap = new Bitmap(chart.Width, chart.Height))
			{
				chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
			}
			foreach (System.Collections.ArrayList list in lists)
			{
				// Painting itself shortens the lists, so the data changes whenever the chart is
				// drawn.
				Assert.Equal(500, list.Count);
			}
		}

		[Fact]
		public void PaintPlotsValuesAboveMinimum()
		{
			HistoryChart chart = new HistoryChart();
			chart.Minimum = 100;
			chart.Maximum = 200;
			chart.Values1.AddRange(new int[] { 150, 150, 150 });
			using (Bitmap bitmap = new Bitmap(chart.Width, chart.Height))
			{
				chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
				// Halfway through the range is halfway up the chart.
				Assert.Equal(Color.DarkGreen.ToArgb(), bitmap.GetPixel(chart.Width - 2, chart.Height / 2).ToArgb());
			}
		}
	}
}
