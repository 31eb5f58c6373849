using System;
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreen
{
	/// <summary>
	/// The splash window shown while the program starts. It lives on the UI thread, so the forms
	/// that hide, show or own it do so directly; it paints itself, so a Refresh shows it whole
	/// while that thread is busy starting up.
	/// </summary>
	public class SplashScreen : Form
	{
		private static SplashScreen ms_frmSplash = null;
		private string _Status = string.Empty;

		private SplashScreen()
		{
			this.BackColor = Color.White;
			this.ClientSize = new Size(360, 144);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Application.ProductName;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Font title = new Font("Trebuchet MS", 18F, FontStyle.Bold))
			{
				e.Graphics.DrawString(Application.ProductName + "\r\n" + Application.ProductVersion, title, Brushes.Black, 16, 32);
			}
			e.Graphics.DrawString(_Status, this.Font, Brushes.Black, 16, 112);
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
			ms_frmSplash._Status = newStatus;
			ms_frmSplash.Refresh();
		}

		public static void CloseForm()
		{
			if (ms_frmSplash == null) return;
			ms_frmSplash.Close();
			ms_frmSplash = null;
		}
	}
}
