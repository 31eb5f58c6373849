/*
 * Hosts a hidden progress bar as a child control and shows it over one panel. When the owner-drawn
 * panel at the chosen index is drawn, the bar takes that panel's bounds, so each redraw keeps the
 * bar over the panel.
 */
using System;
using System.Windows.Forms;

namespace SL
{
	/// <summary>
	/// A status bar whose owner-drawn panel at setProgressBarPanelIndex holds a progress bar.
	/// </summary>
	public class ProgressStatus : StatusBar
	{
		public ProgressBar progressBar = new ProgressBar();
		/// <summary>
		/// At -1 no panel matches, so the bar stays hidden until an index is set.
		/// </summary>
		private int _ProgressBarPanelIndex = -1;

		public ProgressStatus()
		{
			this.progressBar.Hide();
			this.Controls.Add(this.progressBar);
			this.DrawItem += new StatusBarDrawItemEventHandler(this.ProgressStatus_DrawItem);
		}

		public int setProgressBarPanelIndex
		{
			set { _ProgressBarPanelIndex = value; }
		}

		private void ProgressStatus_DrawItem(object sender, StatusBarDrawItemEventArgs e)
		{
			if (this.Panels.IndexOf(e.Panel) != _ProgressBarPanelIndex) return;
			this.progressBar.Bounds = e.Bounds;
			this.progressBar.Show();
		}
	}
}
