/*
 * Shows the trial or expired-license dialog and decides how the caller proceeds. The constructor
 * receives the remaining evaluation time. If some is left, it writes that time out in days, hours
 * and minutes and starts a one-second countdown that enables Continue; if none is left, Continue
 * stays disabled. A second timer fades the form in. The user can enter a key, open the purchase
 * link, quit the process or continue, and the dialog result stays Abort unless Fish runs with al
 * set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// A simple registration form.
	/// </summary>
	public class frmReg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fade-in tick period in milliseconds for timer1.
		/// </summary>
		private const int TIMER_INTERVAL = 50;
		private System.Windows.Forms.Button cmdContinue;
		private System.Windows.Forms.Button cmdQuit;
		private System.Windows.Forms.Label lblTimeSpan;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmr;
		private System.Windows.Forms.LinkLabel lnkBuy;
		private System.Windows.Forms.Button cmdKey;
		private System.Windows.Forms.TextBox txtK;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblFeatures;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// True only while evaluation time remains; Fish uses it to choose between OK and Abort.
		/// </summary>
		private bool al=false;
		/// <summary>
		/// Countdown ticks before Continue is enabled, reduced by the remaining whole days, so
		/// fewer days left means a longer wait.
		/// </summary>
		private int countleft=15;
		double m_dblOpacityIncrement = 0.12d;

		/// <summary>
		/// Initializes a new instance of the frmReg class.
		/// </summary>
		public frmReg(TimeSpan ts)
		{
			InitializeComponent();
			// Starts invisible; timer1 raises Opacity by 0.12 every 50 ms and reaches full opacity
			// after nine ticks (9 × 0.12 = 1.08, held at 1).
			this.Opacity=0;
			timer1.Interval=TIMER_INTERVAL;
			timer1.Start();
			this.DialogResult=DialogResult.Abort;
			if (ts<=TimeSpan.Zero) 
			{
				lblHeader.Text="Your evaluation period has expired!";
				lblHeader.ForeColor=Color.DarkRed;
				lblTimeSpan.Text="You must enter a valid and legal key to continue using quaveria Thumbnailer.";
				al=false;
			}
			else
			{
				lblHeader.Text="You are on your evaluation period";
				lblHeader.ForeColor=Color.Black;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("You have ");
				sb.Append(ts.Days);
				if (ts.Days==1)
					sb.Append(" day, ");
				else
					sb.Append(" days, ");
				sb.Append(ts.Hours);
				if (ts.Hours==1)
					sb.Append(" hour, and ");
				else
					sb.Append(" hours, and ");
				sb.Append(ts.Minutes);
				if (ts.Minutes==1)
					sb.Append(" minute of your evaluation remaining.");
				else
					sb.Append(" minutes of your evaluation remaining.");
				lblTimeSpan.Text=sb.ToString();
				// Example: 10 days left gives 15 - 10 = 5, so Continue unlocks after five ticks;
				// with 15 or more days it unlocks on the first tick.
				countleft -= ts.Days;
				al=true;
				tmr.Enabled = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReg));
			this.cmdContinue = new System.Windows.Forms.Button();
			this.cmdQuit = new System.Windows.Forms.Button();
			this.lblTimeSpan = new System.Windows.Forms.Label();
			this.tmr = new System.Windows.Forms.Timer(this.components);
			this.lnkBuy = new System.Windows.Forms.LinkLabel();
			this.cmdKey = new System.Windows.Forms.Button();
			this.txtK = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lblHeader = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblFeatures = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdContinue
			// 
			this.cmdContinue.Enabled = false;
			this.cmdContinue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdContinue.Location = new System.Drawing.Point(176, 160);
			this.cmdContinue.Name = "cmdContinue";
			this.cmdContinue.Size = new System.Drawing.Size(168, 23);
			this.cmdContinue.TabIndex = 0;
			this.cmdContinue.Text = "&Continue Unregistered";
			this.cmdContinue.Click += new System.EventHandler(this.cmdContinue_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdQuit.Location = new System.Drawing.Point(88, 160);
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(72, 24);
			this.cmdQuit.TabIndex = 1;
			this.cmdQuit.Text = "&Quit";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// lblTimeSpan
			// 
			this.lblTimeSpan.BackColor = System.Drawing.Color.Transparent;
			this.lblTimeSpan.Location = new System.Drawing.Point(88, 32);
			this.lblTimeSpan.Name = "lblTimeSpan";
			this.lblTimeSpan.Size = new System.Drawing.Size(264, 48);
			this.lblTimeSpan.TabIndex = 2;
			this.lblTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tmr
			// 
			this.tmr.Interval = 1000;
			this.tmr.Tick += new System.EventHandler(this.tmr_Tick);
			// 
			// lnkBuy
			// 
			this.lnkBuy.BackColor = System.Drawing.Color.Transparent;
			this.lnkBuy.Location = new System.Drawing.Point(128, 120);
			this.lnkBuy.Name = "lnkBuy";
			this.lnkBuy.Size = new System.Drawing.Size(168, 23);
			this.lnkBuy.TabIndex = 4;
			this.lnkBuy.TabStop = true;
			this.lnkBuy.Text = "Click here to purchase online!";
			this.lnkBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuy_LinkClicked);
			// 
			// cmdKey
			// 
			this.cmdKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdKey.Location = new System.Drawing.Point(88, 88);
			this.cmdKey.Name = "cmdKey";
			this.cmdKey.Size = new System.Drawing.Size(256, 23);
			this.cmdKey.TabIndex = 6;
			this.cmdKey.Text = "&Enter Registration Key";
			this.cmdKey.Click += new System.EventHandler(this.cmdKey_Click);
			// 
			// txtK
			// 
			this.txtK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtK.ForeColor = System.Drawing.Color.DarkGray;
			this.txtK.Location = new System.Drawing.Point(88, 89);
			this.txtK.MaxLength = 128;
			this.txtK.Name = "txtK";
			this.txtK.Size = new System.Drawing.Size(216, 20);
			this.txtK.TabIndex = 7;
			this.txtK.Text = "Enter Key Here...";
			this.txtK.Visible = false;
			this.txtK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtK_MouseUp);
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(312, 88);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(32, 23);
			this.cmdOK.TabIndex = 8;
			this.cmdOK.Text = "OK";
			this.cmdOK.Visible = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.Transparent;
			this.lblHeader.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(80, 0);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(272, 32);
			this.lblHeader.TabIndex = 9;
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lblFeatures
			// 
			this.lblFeatures.BackColor = System.Drawing.Color.Transparent;
			this.lblFeatures.Location = new System.Drawing.Point(72, 200);
			this.lblFeatures.Name = "lblFeatures";
			this.lblFeatures.Size = new System.Drawing.Size(288, 88);
			this.lblFeatures.TabIndex = 10;
			// 
			// frmReg
			// 
			this.AcceptButton = this.cmdKey;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(366, 293);
			this.Controls.Add(this.lblFeatures);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtK);
			this.Controls.Add(this.cmdKey);
			this.Controls.Add(this.lnkBuy);
			this.Controls.Add(this.lblTimeSpan);
			this.Controls.Add(this.cmdQuit);
			this.Controls.Add(this.cmdContinue);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welcome to quaveria Thumbnailer (Unlicensed)";
			this.Load += new System.EventHandler(this.frmReg_Load);
			this.ResumeLayout(false);
		}
		#endregion
		#region buttons
		private void cmdContinue_Click(object sender, System.EventArgs e)
		{
			this.Fish();
		}

		/// <summary>
		/// Ends the dialog with OK only on the evaluation path, and then shows again the splash
		/// form hidden in frmReg_Load; otherwise it ends with Abort.
		/// </summary>
		private void Fish()
		{
			if (al)
			{
				this.DialogResult = DialogResult.OK;
				if (SplashScreen.SplashScreen.SplashForm != null)
					SplashScreen.SplashScreen.SplashForm.Visible=true;
			}
			else
				this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		private void tmr_Tick(object sender, System.EventArgs e)
		{
			// Decrements before display, so starting from 5 the button shows 4, 3, 2 and 1, then
			// unlocks when the count reaches 0.
			countleft --;
			this.cmdContinue.Text = "&Continue Unregistered (" + countleft + ")";
			if (countleft <= 0) 
			{
				tmr.Enabled = false;
				this.cmdContinue.Text = "&Continue Unregistered";
				this.cmdContinue.Enabled=true;
			}
		}
		#endregion
		private void cmdQuit_Click(object sender, System.EventArgs e)
		{
			// Ends the whole process at once, not just this dialog.
			Environment.Exit(0);
		}

		private void lnkBuy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try 
			{
				System.Diagnostics.Process.Start(@"http://www.thumbnailer-shop.example");
			}
			catch (Exception er) 
			{
				MessageBox.Show("Could not launch your web browser\r\n\r\nAdditional Information: " + er.Message, "Browser Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtK_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clears the placeholder on the first mouse click and switches to black text; later
			// clicks keep whatever was typed.
			if (this.txtK.Text=="Enter Key Here...") 
			{
				this.txtK.Text=String.Empty;
				this.txtK.ForeColor=Color.Black;
			}
		}

		private void cmdKey_Click(object sender, System.EventArgs e)
		{
			// Shows the value from Support.GetVolumeSerial for the first character of the system
			// directory, which is its drive letter.
			lblHeader.Text="Reg ID: " + Support.GetVolumeSerial(Functions.Left(Environment.SystemDirectory, 1, false));
			lblHeader.ForeColor=Color.Black;
			lblTimeSpan.Text="\r\nPlease write this number down as you will need it for registration.";
			// The key box and OK button take the place of the hidden key button at nearly the same
			// position.
			this.cmdKey.Visible=false;
			this.txtK.Visible=true;
			this.cmdOK.Visible=true;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Inputs are disabled before the check so the key cannot be submitted twice; both
			// outcomes close the form, so they are never enabled again.
			this.cmdOK.Enabled=false;
			this.txtK.Enabled=false;
			this.txtK.ForeColor=Color.Gray;
			Cursor.Current=Cursors.WaitCursor;
			if (Support.Lianne(this.txtK.Text)) 
			{
				Cursor.Current=Cursors.Default;
				MessageBox.Show("Thank you for registering!\r\n\r\n Please restart the software to gain all licensed features.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Closes through Fish, so the dialog result still follows al rather than the key
				// check.
				this.cmdContinue_Click(null, null);
			}
			else 
			{
				Cursor.Current=Cursors.Default;
				MessageBox.Show("You have supplied an invalid key. Please check that you have entered it correctly.", "Invalid Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A rejected key closes the dialog with Abort; this dialog offers no retry.
				this.DialogResult=DialogResult.Abort;
				this.Close();
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// A zero or negative increment turns fading off; the timer stops on the first tick
			// that finds the form fully opaque.
			if (m_dblOpacityIncrement > 0) 
			{
				if (this.Opacity < 1)
					this.Opacity += this.m_dblOpacityIncrement;
				else
					timer1.Stop();
			}
		}

		private void frmReg_Load(object sender, System.EventArgs e)
		{
			// The splash form stays hidden while this dialog is up, unless ThumbMain.autostart is
			// set.
			if (!ThumbMain.autostart) 
			{
				if (SplashScreen.SplashScreen.SplashForm != null)
					SplashScreen.SplashScreen.SplashForm.Visible=false;
			}
		}
		
	}
}
