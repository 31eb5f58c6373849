using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
	/// <summary>
	/// The splash window shown while the program starts. It lives on the UI thread, so the forms
	/// that hide, show or own it do so directly.
	/// </summary>
	public class SplashScreen : Form
	{
		private static SplashScreen ms_frmSplash = null;
		private Label lblStatus;

		private SplashScreen()
		{
			this.lblStatus = new Label();
			this.lblStatus.BackColor = Color.Transparent;
			this.lblStatus.Location = new Point(16, 112);
			this.lblStatus.Size = new Size(288, 20);
			Label lblTitle = new Label();
			lblTitle.Font = new Font("Trebuchet MS", 18F, FontStyle.Bold);
			lblTitle.Location = new Point(16, 32);
			lblTitle.Size = new Size(288, 64);
			lblTitle.Text = Application.ProductName + "\r\n" + Application.ProductVersion;
			this.Controls.Add(lblTitle);
			this.Controls.Add(this.lblStatus);
			this.BackColor = Color.White;
			this.ClientSize = new Size(320, 144);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Application.ProductName;
		}

		/// <summary>
		/// The splash form, or null when it is not shown
		/// </summary>
		public static Form SplashForm
		{
			get { return ms_frmSplash; }
		}

		public static void ShowSplashScreen()
		{
			if (ms_frmSplash != null) return;
			ms_frmSplash = new SplashScreen();
			ms_frmSplash.Show();
			ms_frmSplash.Refresh();
		}

		public static void SetStatus(string newStatus)
		{
			if (ms_frmSplash == null) return;
			ms_frmSplash.lblStatus.Text = newStatus;
			ms_frmSplash.lblStatus.Refresh();
		}

		public static void CloseForm()
		{
			if (ms_frmSplash == null) return;
			ms_frmSplash.Close();
			ms_frmSplash = null;
		}
	}
}
