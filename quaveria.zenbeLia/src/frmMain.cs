/*
 * Runs the main window of an image thumbnail and web gallery generator. The constructor checks the
 * licence and loads defaults, and the Load handler restores the saved folders, process type and
 * tips. Start and Preview hand the work to Globals.Renderer on a background thread. Each worker's
 * completion event is posted back to the form's thread with BeginInvoke. A web gallery run chains
 * thumbnail rendering, then HTML generation, then an optional FTP upload, and ends in
 * FinaliseAfterGeneration and ResetForm. The shared flag Globals.Working gates the buttons,
 * closing and the type switches.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Resources;
using SL;
using quaveria.Dranefen.BalloonTip;

namespace quaveria.zenbeLia
{
	[ DoNotObfuscate ]
	internal class frmMain : DoubleBufferForm
	{
		/// <summary>
		/// Runs the licence check before any control exists, so a failed check exits the process
		/// without building the form; the splash status is only updated when ThumbMain.autostart is
		/// false.
		/// </summary>
		public frmMain()
		{
			Cursor.Current = Cursors.AppStarting;

			if( !ThumbMain.autostart ) SplashScreen.SplashScreen.SetStatus( "Checking license..." );

			TimeSpan remaining;
			DateTime buildDate;
			// LoadDefaults reports whether registration is good and gives, through out parameters,
			// the remaining trial time and the build date used below.
			bool goodReg = Support.LoadDefaults(out remaining, out buildDate);

			// The licensed path needs both a good registration and a build year above the constant
			// in this condition; failing either falls through to the trial path.
			if (goodReg && buildDate.Year > 2015)
			{
				Globals.Licenced = true;
			}
			else
			{
				// More than 15 days of trial remaining is treated as a clock problem, as the
				// message says. For example, remaining = 20 days shows the error and exits before
				// the registration dialog.
				if (remaining > TimeSpan.FromDays(15))
				{
					MessageBox.Show(@"You can't run this before you installed it! Check your system time", @"Licensing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Environment.Exit(0);
				}

				// The registration dialog gets the remaining time, and any result other than OK
				// ends the process.
				frmReg regFrm = new frmReg(remaining);

				if (regFrm.ShowDialog(this) != DialogResult.OK)
				{
					Environment.Exit(0);
				}

				Globals.Licenced = false;

				// The splash form is set visible again once the modal registration dialog has
				// closed.
				if (!ThumbMain.autostart) SplashScreen.SplashScreen.SplashForm.Visible = true;
			}

			InitializeComponent();

			if( !ThumbMain.autostart ) SplashScreen.SplashScreen.SetStatus( "Loading defaults..." );

			System.Threading.Thread.Sleep(100);

			Functions.LoadDefaultProfile();

			if( !ThumbMain.autostart ) SplashScreen.SplashScreen.SetStatus( "Configuring. Please wait..." );

			System.Threading.Thread.Sleep(100);

			// Must follow InitializeComponent, because it reads ilArrows and configures fbSource
			// and fbDest, which the designer code creates.
			InitialiseControls();

			// Runs on both paths, using whatever remaining LoadDefaults reported. A trial at zero
			// or less exits here, even after the registration dialog returned OK.
			if(remaining <= TimeSpan.Zero)
			{
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// The components container owns ilArrows, ilButtons and balloonToolTip, which the designer
		/// code constructs with it, so disposing it releases them too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmMain ) );
			this.fbSource = new System.Windows.Forms.FolderBrowserDialog();
			this.fbDest = new System.Windows.Forms.FolderBrowserDialog();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.cmdSourceView = new System.Windows.Forms.Button();
			this.cmdSource = new System.Windows.Forms.Button();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.grpDest = new System.Windows.Forms.GroupBox();
			this.cmdDestView = new System.Windows.Forms.Button();
			this.cmdDestination = new System.Windows.Forms.Button();
			this.txtDestination = new System.Windows.Forms.TextBox();
			this.pSetSource = new System.Windows.Forms.PictureBox();
			this.ilArrows = new System.Windows.Forms.ImageList( this.components );
			this.pSetDest = new System.Windows.Forms.PictureBox();
			this.cmdOptions = new System.Windows.Forms.Button();
			this.cmdStart = new System.Windows.Forms.Button();
			this.status = new ProgressStatus();
			this.statusPanel = new System.Windows.Forms.StatusBarPanel();
			this.statusProgress = new System.Windows.Forms.StatusBarPanel();
			this.cmdProfiles = new System.Windows.Forms.Button();
			this.lblShowTips = new System.Windows.Forms.Label();
			this.pThumbsOff = new System.Windows.Forms.PictureBox();
			this.pThumbsOn = new System.Windows.Forms.PictureBox();
			this.pWebOn = new System.Windows.Forms.PictureBox();
			this.pWebOff = new System.Windows.Forms.PictureBox();
			this.lblAssist = new System.Windows.Forms.Label();
			this.balloonToolTip = new quaveria.Dranefen.BalloonTip.BalloonToolTip( this.components );
			this.cmdPreview = new System.Windows.Forms.Button();
			this.ilButtons = new System.Windows.Forms.ImageList( this.components );
			this.pnlLaunchAbout = new System.Windows.Forms.Panel();
			this.pnlAssist = new System.Windows.Forms.Panel();
			this.mnuAssist = new System.Windows.Forms.ContextMenu();
			this.mnuNextTip = new System.Windows.Forms.MenuItem();
			this.mnuMoreInfoOnTip = new System.Windows.Forms.MenuItem();
			this.mnuSep = new System.Windows.Forms.MenuItem();
			this.mnuHideTips = new System.Windows.Forms.MenuItem();
			this.picUnreg = new System.Windows.Forms.PictureBox();
			this.grpSource.SuspendLayout();
			this.grpDest.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.statusPanel ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusProgress ) ).BeginInit();
			this.pnlAssist.SuspendLayout();
			this.SuspendLayout();
			//
			// grpSource
			//
			this.grpSource.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpSource.BackColor = System.Drawing.Color.Transparent;
			this.grpSource.Controls.Add( this.cmdSourceView );
			this.grpSource.Controls.Add( this.cmdSource );
			this.grpSource.Controls.Add( this.txtSource );
			this.grpSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpSource.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.grpSource.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.grpSource.Location = new System.Drawing.Point( 244, 12 );
			this.grpSource.Name = "grpSource";
			this.grpSource.Size = new System.Drawing.Size( 340, 64 );
			this.grpSource.TabIndex = 0;
			this.grpSource.TabStop = false;
			this.grpSource.Text = "Source Folder";
			//
			// cmdSourceView
			//
			this.cmdSourceView.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdSourceView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdSourceView.Location = new System.Drawing.Point( 304, 28 );
			this.cmdSourceView.Name = "cmdSourceView";
			this.cmdSourceView.Size = new System.Drawing.Size( 28, 24 );
			this.cmdSourceView.TabIndex = 2;
			this.cmdSourceView.Text = "B";
			this.balloonToolTip.SetToolTip( this.cmdSourceView, "Browse using EXIF viewer" );
			this.cmdSourceView.Click += new System.EventHandler( this.cmdSourceView_Click );
			//
			// cmdSource
			//
			this.cmdSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdSource.Location = new System.Drawing.Point( 272, 28 );
			this.cmdSource.Name = "cmdSource";
			this.cmdSource.Size = new System.Drawing.Size( 28, 24 );
			this.cmdSource.TabIndex = 1;
			this.cmdSource.Text = "..";
			this.balloonToolTip.SetToolTip( this.cmdSource, "Browse to source folder" );
			this.cmdSource.Click += new System.EventHandler( this.cmdSource_Click );
			//
			// txtSource
			//
			this.txtSource.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.txtSource.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.txtSource.Location = new System.Drawing.Point( 12, 28 );
			this.txtSource.MaxLength = 512;
			this.txtSource.Name = "txtSource";
			this.txtSource.Size = new System.Drawing.Size( 256, 20 );
			this.txtSource.TabIndex = 0;
			this.txtSource.Text = "";
			this.balloonToolTip.SetToolTip( this.txtSource, "Path to folder containing source images" );
			//
			// grpDest
			//
			this.grpDest.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpDest.BackColor = System.Drawing.Color.Transparent;
			this.grpDest.Controls.Add( this.cmdDestView );
			this.grpDest.Controls.Add( this.cmdDestination );
			this.grpDest.Controls.Add( this.txtDestination );
			this.grpDest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpDest.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.grpDest.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.grpDest.Location = new System.Drawing.Point( 244, 100 );
			this.grpDest.Name = "grpDest";
			this.grpDest.Size = new System.Drawing.Size( 340, 64 );
			this.grpDest.TabIndex = 1;
			this.grpDest.TabStop = false;
			this.grpDest.Text = "Destination Folder";
			//
			// cmdDestView
			//
			this.cmdDestView.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdDestView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdDestView.Location = new System.Drawing.Point( 304, 28 );
			this.cmdDestView.Name = "cmdDestView";
			this.cmdDestView.Size = new System.Drawing.Size( 28, 24 );
			this.cmdDestView.TabIndex = 5;
			this.cmdDestView.Text = "B";
			this.balloonToolTip.SetToolTip( this.cmdDestView, "Browse using EXIF viewer" );
			this.cmdDestView.Click += new System.EventHandler( this.cmdDestView_Click );
			//
			// cmdDestination
			//
			this.cmdDestination.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdDestination.Location = new System.Drawing.Point( 272, 28 );
			this.cmdDestination.Name = "cmdDestination";
			this.cmdDestination.Size = new System.Drawing.Size( 28, 24 );
			this.cmdDestination.TabIndex = 4;
			this.cmdDestination.Text = "..";
			this.balloonToolTip.SetToolTip( this.cmdDestination, "Browse to or create destination folder" );
			this.cmdDestination.Click += new System.EventHandler( this.cmdDestination_Click );

			this.txtDestination.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.txtDestination.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.txtDestination.Location = new System.Drawing.Point( 12, 28 );
			this.txtDestination.MaxLength = 512;
			this.txtDestination.Name = "txtDestination";
			this.txtDestination.Size = new System.Drawing.Size( 256, 20 );
			this.txtDestination.TabIndex = 3;
			this.txtDestination.Text = "";
			this.balloonToolTip.SetToolTip( this.txtDestination, "Path to destination folder. If it doesn't exist, it will be created." );
			//
			// pSetSource
			//
			this.pSetSource.BackColor = System.Drawing.Color.Transparent;
			this.pSetSource.Location = new System.Drawing.Point( 376, 84 );
			this.pSetSource.Name = "pSetSource";
			this.pSetSource.Size = new System.Drawing.Size( 22, 7 );
			this.pSetSource.TabIndex = 3;
			this.pSetSource.TabStop = false;
			this.balloonToolTip.SetToolTip( this.pSetSource, "Copy contents of destination folder box to source box" );
			this.pSetSource.Click += new System.EventHandler( this.pSetSource_Click );
			this.pSetSource.MouseEnter += new System.EventHandler( this.pSetSource_MouseEnter );
			this.pSetSource.MouseLeave += new System.EventHandler( this.pSetSource_MouseLeave );
			//
			// ilArrows
			//
			this.ilArrows.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilArrows.ImageSize = new System.Drawing.Size( 22, 7 );
			this.ilArrows.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "ilArrows.ImageStream" ) ) );
			this.ilArrows.TransparentColor = System.Drawing.Color.Transparent;
			//
			// pSetDest
			//
			this.pSetDest.BackColor = System.Drawing.Color.Transparent;
			this.pSetDest.Location = new System.Drawing.Point( 408, 84 );
			this.pSetDest.Name = "pSetDest";
			this.pSetDest.Size = new System.Drawing.Size( 22, 7 );
			this.pSetDest.TabIndex = 4;
			this.pSetDest.TabStop = false;
			this.balloonToolTip.SetToolTip( this.pSetDest, "Copy contents of source folder box to destination box" );
			this.pSetDest.Click += new System.EventHandler( this.pSetDest_Click );
			this.pSetDest.MouseEnter += new System.EventHandler( this.pSetDest_MouseEnter );
			this.pSetDest.MouseLeave += new System.EventHandler( this.pSetDest_MouseLeave );
			//
			// cmdOptions
			//
			this.cmdOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOptions.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdOptions.Location = new System.Drawing.Point( 440, 176 );
			this.cmdOptions.Name = "cmdOptions";
			this.cmdOptions.Size = new System.Drawing.Size( 68, 28 );
			this.cmdOptions.TabIndex = 8;
			this.cmdOptions.Text = "&Options";
			this.balloonToolTip.SetToolTip( this.cmdOptions, "Displays the Options dialogue box" );
			this.cmdOptions.Click += new System.EventHandler( this.cmdOptions_Click );
			//
			// cmdStart
			//
			this.cmdStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdStart.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdStart.Location = new System.Drawing.Point( 244, 176 );
			this.cmdStart.Name = "cmdStart";
			this.cmdStart.Size = new System.Drawing.Size( 112, 28 );
			this.cmdStart.TabIndex = 6;
			this.cmdStart.Text = "&Start";
			this.balloonToolTip.SetToolTip( this.cmdStart, "Starts and Cancels processing of images" );
			this.cmdStart.Click += new System.EventHandler( this.cmdStart_Click );
			//
			// status
			//
			this.status.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
			this.status.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.status.Location = new System.Drawing.Point( 0, 218 );
			this.status.Name = "status";
			this.status.Panels.AddRange( new System.Windows.Forms.StatusBarPanel[] {
																																							this.statusPanel,
																																							this.statusProgress} );
			this.status.setProgressBarPanelIndex = 1;
			this.status.ShowPanels = true;
			this.status.Size = new System.Drawing.Size( 598, 22 );
			this.status.SizingGrip = false;
			this.status.TabIndex = 8;
			//
			// statusPanel
			//
			this.statusPanel.Text = "Ready";
			this.statusPanel.Width = 125;
			//
			// statusProgress
			//
			this.statusProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusProgress.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.statusProgress.Width = 473;
			//
			// cmdProfiles
			//
			this.cmdProfiles.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdProfiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdProfiles.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdProfiles.Location = new System.Drawing.Point( 516, 176 );
			this.cmdProfiles.Name = "cmdProfiles";
			this.cmdProfiles.Size = new System.Drawing.Size( 68, 28 );
			this.cmdProfiles.TabIndex = 9;
			this.cmdProfiles.Text = "&Profiles";
			this.balloonToolTip.SetToolTip( this.cmdProfiles, "Opens the Options dialogue to the Profiles tab" );
			this.cmdProfiles.Click += new System.EventHandler( this.cmdProfiles_Click );
			//
			// lblShowTips
			//
			this.lblShowTips.AccessibleRole = System.Windows.Forms.AccessibleRole.Link;
			this.lblShowTips.BackColor = System.Drawing.Color.Transparent;
			this.lblShowTips.Font = new System.Drawing.Font( "Trebuchet MS", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.lblShowTips.ForeColor = System.Drawing.Color.SlateGray;
			this.lblShowTips.Location = new System.Drawing.Point( 76, 200 );
			this.lblShowTips.Name = "lblShowTips";
			this.lblShowTips.Size = new System.Drawing.Size( 48, 16 );
			this.lblShowTips.TabIndex = 16;
			this.lblShowTips.Text = "show tips";
			this.balloonToolTip.SetToolTip( this.lblShowTips, "Brings the talking tip bulb(tm) back!" );
			this.lblShowTips.Visible = false;
			this.lblShowTips.Click += new System.EventHandler( this.lblShowTips_Click );
			//
			// pThumbsOff
			//
			this.pThumbsOff.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.pThumbsOff.BackColor = System.Drawing.Color.Transparent;
			this.pThumbsOff.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "pThumbsOff.BackgroundImage" ) ) );
			this.pThumbsOff.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pThumbsOff.Location = new System.Drawing.Point( 80, 12 );
			this.pThumbsOff.Name = "pThumbsOff";
			this.pThumbsOff.Size = new System.Drawing.Size( 150, 50 );
			this.pThumbsOff.TabIndex = 10;
			this.pThumbsOff.TabStop = false;
			this.balloonToolTip.SetToolTip( this.pThumbsOff, "Just create thumbnails from source images" );
			this.pThumbsOff.Visible = false;
			this.pThumbsOff.Click += new System.EventHandler( this.pThumbsOn_Click );
			//
			// ThumbOn
			//
			this.pThumbsOn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.pThumbsOn.BackColor = System.Drawing.Color.Transparent;
			this.pThumbsOn.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "pThumbsOn.BackgroundImage" ) ) );
			this.pThumbsOn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pThumbsOn.Location = new System.Drawing.Point( 80, 12 );
			this.pThumbsOn.Name = "pThumbsOn";
			this.pThumbsOn.Size = new System.Drawing.Size( 150, 50 );
			this.pThumbsOn.TabIndex = 11;
			this.pThumbsOn.TabStop = false;
			this.pThumbsOn.Click += new System.EventHandler( this.pThumbsOn_Click );
			//
			// WebOn
			//
			this.pWebOn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.pWebOn.BackColor = System.Drawing.Color.Transparent;
			this.pWebOn.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "pWebOn.BackgroundImage" ) ) );
			this.pWebOn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pWebOn.Location = new System.Drawing.Point( 80, 68 );
			this.pWebOn.Name = "pWebOn";
			this.pWebOn.Size = new System.Drawing.Size( 150, 50 );
			this.pWebOn.TabIndex = 12;
			this.pWebOn.TabStop = false;
			this.pWebOn.Visible = false;
			this.pWebOn.Click += new System.EventHandler( this.pWebOff_Click );
			//
			// WebOff
			//
			this.pWebOff.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.pWebOff.BackColor = System.Drawing.Color.Transparent;
			this.pWebOff.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "pWebOff.BackgroundImage" ) ) );
			this.pWebOff.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pWebOff.Location = new System.Drawing.Point( 80, 68 );
			this.pWebOff.Name = "pWebOff";
			this.pWebOff.Size = new System.Drawing.Size( 150, 50 );
			this.pWebOff.TabIndex = 13;
			this.pWebOff.TabStop = false;
			this.balloonToolTip.SetToolTip( this.pWebOff, "Create thumbnails and then a web gallery for them" );
			this.pWebOff.Click += new System.EventHandler( this.pWebOff_Click );
			//
			// lblAssist
			//
			this.lblAssist.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblAssist.Font = new System.Drawing.Font( "Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.lblAssist.Location = new System.Drawing.Point( 72, 12 );
			this.lblAssist.Name = "lblAssist";
			this.lblAssist.Size = new System.Drawing.Size( 116, 68 );
			this.lblAssist.TabIndex = 0;
			this.lblAssist.Text = "Hi, I\'m Dave and welcome to quaveria Thumbnailer. Click here for random tips!";
			this.lblAssist.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.balloonToolTip.SetToolTip( this.lblAssist, "Left click for new tip. Right click for more information on this tip" );
			this.lblAssist.MouseUp += new System.Windows.Forms.MouseEventHandler( this.lblAssist_MouseUp );
			//
			// cmdPreview
			//
			this.cmdPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdPreview.Font = new System.Drawing.Font( "Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
			this.cmdPreview.Location = new System.Drawing.Point( 364, 176 );
			this.cmdPreview.Name = "cmdPreview";
			this.cmdPreview.Size = new System.Drawing.Size( 68, 28 );
			this.cmdPreview.TabIndex = 7;
			this.cmdPreview.Text = "Pr&eview";
			this.balloonToolTip.SetToolTip( this.cmdPreview, "Uses the first image in the source folder to produce a preview based on the current profile settings" );
			this.cmdPreview.Click += new System.EventHandler( this.cmdPreview_Click );
			//
			// ilButtons
			//
			this.ilButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilButtons.ImageSize = new System.Drawing.Size( 150, 50 );
			this.ilButtons.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "ilButtons.ImageStream" ) ) );
			this.ilButtons.TransparentColor = System.Drawing.Color.Transparent;
			//
			// pnlLaunchAbout
			//
			this.pnlLaunchAbout.BackColor = System.Drawing.Color.Transparent;
			this.pnlLaunchAbout.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlLaunchAbout.Location = new System.Drawing.Point( 0, 0 );
			this.pnlLaunchAbout.Name = "pnlLaunchAbout";
			this.pnlLaunchAbout.Size = new System.Drawing.Size( 72, 216 );
			this.pnlLaunchAbout.TabIndex = 14;
			this.pnlLaunchAbout.Click += new System.EventHandler( this.pnlLaunchAbout_Click );
			//
			// pnlAssist
			//
			this.pnlAssist.BackColor = System.Drawing.Color.Transparent;
			this.pnlAssist.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "pnlAssist.BackgroundImage" ) ) );
			this.pnlAssist.ContextMenu = this.mnuAssist;
			this.pnlAssist.Controls.Add( this.lblAssist );
			this.pnlAssist.Location = new System.Drawing.Point( 32, 124 );
			this.pnlAssist.Name = "pnlAssist";
			this.pnlAssist.Size = new System.Drawing.Size( 193, 85 );
			this.pnlAssist.TabIndex = 15;
			//
			// mnuAssist
			//
			this.mnuAssist.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
																				this.mnuNextTip,
																				this.mnuMoreInfoOnTip,
																				this.mnuSep,
																				this.mnuHideTips } );
			//
			// mnuNextTip
			//
			this.mnuNextTip.Index = 0;
			this.mnuNextTip.Text = "Next tip";
			this.mnuNextTip.Click += new System.EventHandler( this.mnuNextTip_Click );
			//
			// mnuMoreInfoOnTip
			//
			this.mnuMoreInfoOnTip.Index = 1;
			this.mnuMoreInfoOnTip.Text = "More information on this tip";
			this.mnuMoreInfoOnTip.Click += new System.EventHandler( this.mnuMoreInfoOnTip_Click );
			//
			// mnuSep
			//
			this.mnuSep.Index = 2;
			this.mnuSep.Text = "-";
			//
			// mnuHideTips
			//
			this.mnuHideTips.Index = 3;
			this.mnuHideTips.Text = "Hide tips";
			this.mnuHideTips.Click += new System.EventHandler( this.mnuHideTips_Click );
			//
			// picUnreg
			//
			this.picUnreg.BackColor = System.Drawing.Color.Transparent;
			this.picUnreg.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "picUnreg.BackgroundImage" ) ) );
			this.picUnreg.Location = new System.Drawing.Point( 44, 24 );
			this.picUnreg.Name = "picUnreg";
			this.picUnreg.Size = new System.Drawing.Size( 40, 32 );
			this.picUnreg.TabIndex = 17;
			this.picUnreg.TabStop = false;
			this.picUnreg.Visible = false;
			//
			// frmMain
			//
			this.AcceptButton = this.cmdStart;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Application;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.ClientSize = new System.Drawing.Size( 598, 240 );
			this.Controls.Add( this.cmdPreview );
			this.Controls.Add( this.picUnreg );
			this.Controls.Add( this.pnlAssist );
			this.Controls.Add( this.lblShowTips );
			this.Controls.Add( this.pnlLaunchAbout );
			this.Controls.Add( this.pThumbsOn );
			this.Controls.Add( this.pWebOff );
			this.Controls.Add( this.pWebOn );
			this.Controls.Add( this.pThumbsOff );
			this.Controls.Add( this.cmdProfiles );
			this.Controls.Add( this.status );
			this.Controls.Add( this.cmdStart );
			this.Controls.Add( this.cmdOptions );
			this.Controls.Add( this.pSetDest );
			this.Controls.Add( this.pSetSource );
			this.Controls.Add( this.grpDest );
			this.Controls.Add( this.grpSource );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "quaveria Thumbnailer";
			this.Closing += new System.ComponentModel.CancelEventHandler( this.frmMain_Closing );
			this.Load += new System.EventHandler( this.frmMain_Load );
			this.Closed += new System.EventHandler( this.frmMain_Closed );
			this.grpSource.ResumeLayout( false );
			this.grpDest.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.statusPanel ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusProgress ) ).EndInit();
			this.pnlAssist.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Handler to update progress on generator
		/// </summary>
		internal delegate void UpdateProgressHandler( string text, int progress, int total );
		
		/// <summary>
		/// Handler for forms to create for encapsulation
		/// </summary>
		internal delegate void CreateFormHandler(FileInfo file);

		// FIELDS
		private FolderBrowserDialog fbSource;
		private FolderBrowserDialog fbDest;
		private GroupBox grpSource;
		private TextBox txtSource;
		private Button cmdSource;
		private Button cmdDestination;
		private TextBox txtDestination;
		private PictureBox pSetSource;
		private ImageList ilArrows;
		private PictureBox pSetDest;
		private Button cmdOptions;
		private Button cmdStart;
		/// <summary>
		/// Status bar with two panels. Panel 0 holds the text, and panel 1 is owner drawn as the
		/// progress bar selected by setProgressBarPanelIndex.
		/// </summary>
		private ProgressStatus status;
		private StatusBarPanel statusPanel;
		private StatusBarPanel statusProgress;
		private System.ComponentModel.IContainer components;
		private GroupBox grpDest;
		private Button cmdProfiles;
		private ImageList ilButtons;
		private PictureBox pThumbsOff;
		private PictureBox pThumbsOn;
		private PictureBox pWebOn;
		private PictureBox pWebOff;
		private Panel pnlLaunchAbout;
		private Panel pnlAssist;
		private Label lblAssist;
		private ContextMenu mnuAssist;
		private MenuItem mnuHideTips;
		private Label lblShowTips;
		private MenuItem mnuNextTip;
		private MenuItem mnuSep;
		private MenuItem mnuMoreInfoOnTip;
		private PictureBox picUnreg;
		private BalloonToolTip balloonToolTip;
		private Button cmdSourceView;
		private Button cmdDestView;
		private Button cmdPreview;
		/// <summary>
		/// Set in InitialiseControls and posted through status.BeginInvoke by the render, HTML and
		/// FTP progress handlers, so UpdateProgress_Updated always runs on the UI thread.
		/// </summary>
		private UpdateProgressHandler updateProgress;
		/// <summary>
		/// Posted from PreviewRenderer_OnRenderComplete so the preview window opens after that
		/// handler and its ResetForm have finished.
		/// </summary>
		private CreateFormHandler createForm;

	    /// <summary>
	    /// Set true once ShowSuccessSummary has shown the log dialog, so FinaliseAfterGeneration
	    /// does not show it again. Each render completion clears it first.
	    /// </summary>
	    private bool ErrorDialogBeenShown = false;
		
		/// <summary>
		/// Initialise control data
		/// </summary>
		private void InitialiseControls()
		{
			// The source browser offers no New Folder button, while the destination browser does,
			// matching the destination tooltip that a missing folder will be created.
			this.fbSource.ShowNewFolderButton = false;
			this.fbSource.Description = "Please select the folder containing the images you would like to process:";
			
			this.fbDest.ShowNewFolderButton = true;
			this.fbDest.Description = "Please select the folder where you would like to place the generated thumbnails:";

			// ilArrows holds normal/hover pairs: indexes 0 and 1 for pSetDest, 2 and 3 for
			// pSetSource. The hover handlers below swap within each pair.
			this.pSetSource.Image = this.ilArrows.Images[2];
			this.pSetDest.Image = this.ilArrows.Images[0];

			// Both delegates must exist before any run starts, since the progress and
			// preview-completion handlers post through them.
			this.updateProgress = new UpdateProgressHandler(this.UpdateProgress_Updated);
			this.createForm = new CreateFormHandler(this.CreateForm_Handler);
		}

		#region Action Controls
		private void cmdSource_Click(object sender, System.EventArgs e)
		{
			// Preselects the current text only when it names an existing folder; otherwise the
			// dialog keeps its previous SelectedPath.
			if(Functions.FolderExists(this.txtSource.Text))
			{
				this.fbSource.SelectedPath = this.txtSource.Text;
			}

			if(this.fbSource.ShowDialog(this) == DialogResult.OK)
			{
				this.txtSource.Text = this.fbSource.SelectedPath;
				this.txtSource.Focus();
				// Places the caret after the last character of the chosen path.
				this.txtSource.Select(this.txtSource.Text.Length, 0);
			}
		}

		private void cmdDestination_Click(object sender, System.EventArgs e)
		{
			if(Functions.FolderExists(this.txtDestination.Text))
			{
				this.fbDest.SelectedPath = this.txtDestination.Text;
			}

			if(this.fbDest.ShowDialog(this) == DialogResult.OK)
			{
				this.txtDestination.Text = this.fbDest.SelectedPath;
				this.txtDestination.Focus();
				this.txtDestination.Select(this.txtDestination.Text.Length, 0);
			}
		}

		private void pSetDest_MouseEnter(object sender, System.EventArgs e)
		{
			this.pSetDest.Image = this.ilArrows.Images[1];
		}

		private void pSetDest_MouseLeave(object sender, System.EventArgs e)
		{
			this.pSetDest.Image = this.ilArrows.Images[0];
		}

		private void pSetSource_MouseEnter(object sender, System.EventArgs e)
		{
			this.pSetSource.Image = this.ilArrows.Images[3];
		}

		private void pSetSource_MouseLeave(object sender, System.EventArgs e)
		{
			this.pSetSource.Image = this.ilArrows.Images[2];
		}

		private void pSetDest_Click(object sender, System.EventArgs e)
		{
			// Copies only while no run is active and the source is not blank, so a whitespace-only
			// source leaves the destination untouched.
			if(!Globals.Working && this.txtSource.Text.Trim() != string.Empty)
			{
				this.txtDestination.Text = this.txtSource.Text;
			}
		}

		private void pSetSource_Click(object sender, System.EventArgs e)
		{
			if(!Globals.Working && this.txtDestination.Text.Trim() != string.Empty)
			{
				this.txtSource.Text = this.txtDestination.Text;
			}
		}

		private void cmdOptions_Click(object sender, System.EventArgs e)
		{
			if(Globals.Working) return;
			
			Cursor.Current = Cursors.AppStarting;
			// Passes -1 as the starting page, whereas cmdProfiles_Click passes 2. The icon and
			// background are cloned so the dialog holds its own copies.
			frmOptions frm = new frmOptions(-1);
			frm.Icon = (Icon)this.Icon.Clone();
			frm.BackgroundImage = (Image)this.BackgroundImage.Clone();

			frm.ShowDialog(this);
			
			// The modal dialog is not disposed by closing it, so it is disposed here unless
			// disposal is already under way.
			if(!frm.Disposing)
				frm.Dispose();
		}
		#endregion

		#region Main Window (Loading, Closing)
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Index 0 of the saved paths is the source folder and index 1 is the destination
			// folder.
			string[] PathDefaults = Functions.GetDefaultPaths();
			this.txtSource.Text = PathDefaults[0];
			this.txtDestination.Text = PathDefaults[1];

			Globals.ProcessType startType = Globals.ProcessType.Thumbnails;
			bool forceType = false;

			// Arguments are trimmed and lower-cased before matching, and the last matching one
			// wins. For example, the thumbnails argument followed by the web gallery argument
			// starts in web gallery mode. Unknown arguments are ignored.
			foreach(string arg in ThumbMain.argsv)
			{
				switch(arg.Trim().ToLower())
				{
					case Globals.ARGS_THUMBNAILS:
						startType = Globals.ProcessType.Thumbnails;
						forceType = true;
						break;
					
					case Globals.ARGS_WEBGALLERY:
						startType = Globals.ProcessType.WebGallery;
						forceType = true;
						break;
				}
			}

			// Without a forcing argument, the process type saved by frmMain_Closing is used.
			if(!forceType) startType = Functions.GetProcessType();

			switch(startType)
			{
				case Globals.ProcessType.Thumbnails: this.SetThumbButton(); break;
				case Globals.ProcessType.WebGallery: this.SetWebButton(); break;
				default: this.SetThumbButton(); break;
			}

			if( !ThumbMain.autostart ) SplashScreen.SplashScreen.SetStatus( "Loading tips..." );
			
			Functions.LoadTips();
			System.Threading.Thread.Sleep(50);

			// GetTips returns the saved visibility, and either the tip panel or the small "show
			// tips" link is shown, never both.
			if(Functions.GetTips())
			{
				this.pnlAssist.Visible = true;
				this.lblShowTips.Visible = false;
			}
			else
			{
				this.pnlAssist.Visible = false;
				this.lblShowTips.Visible = true;
			}

			if (!Globals.Licenced)
			{
				Text = Text + @" - Unlicensed Version";
			}

		    if (!ThumbMain.autostart)
		    {
                SplashScreen.SplashScreen.SetStatus("Finalising...");
                System.Threading.Thread.Sleep(150);
				// The splash is owned by this form just before it is closed.
				if ( SplashScreen.SplashScreen.SplashForm != null ) {
					SplashScreen.SplashScreen.SplashForm.Owner = this;
					SplashScreen.SplashScreen.CloseForm();
				}
            }
            else
            {
                // Autostart skips the splash, minimises the window and starts a run at once. Null
                // arguments are fine because cmdStart_Click does not read them.
                WindowState = FormWindowState.Minimized;
                cmdStart_Click(null, null);
                
            }

		}
		#endregion

		#region Main interface (Start/Cancel, etc)
		private void cmdStart_Click(object sender, System.EventArgs e)
		{
			// While a run is active, the same button cancels it. The outcome then arrives through
			// RenderComplete with the Cancel code, so nothing is reset here.
			if(Globals.Working)
			{
				Globals.Renderer.Cancel();
				return;
			}
			else
			{
				this.SetFormToBusy();
				status.Panels[0].Text = "Initialising";
			}

            // The picUnreg background image is handed to InitialiseRenderer with both folders.
            System.Drawing.Bitmap bmp = (Bitmap) this.picUnreg.BackgroundImage; 
             
			// On a failed initialisation the busy state set above is undone so the buttons come
			// back.
			if(!Functions.InitialiseRenderer(this.txtSource.Text.Trim(), this.txtDestination.Text.Trim(), bmp))
			{
				status.Panels[0].Text = "Error";
				this.ResetForm();
				return;
			}

            // Both handlers are attached only after InitialiseRenderer succeeds, so they attach to
            // the renderer it set up.
            Globals.Renderer.RenderComplete += new Renderer.RenderCompletedHandler(Renderer_OnRenderComplete);
            Globals.Renderer.ProgressChanged += new Renderer.RenderProgressHandler(Renderer_OnProgressChanged);
			status.Panels[0].Text = "Creating...";
			
			// A background thread does not keep the process alive on exit, and frmMain_Closed
			// aborts it if it is still referenced.
			Globals._RenderThread = new System.Threading.Thread( new System.Threading.ThreadStart( Globals.Renderer.Render ) );
			Globals._RenderThread.Name = Globals.THREAD_NAME;
			Globals._RenderThread.IsBackground = true;
			Globals._RenderThread.Start();
		}
		
		private void cmdProfiles_Click(object sender, System.EventArgs e)
		{
			if(Globals.Working) return;
			
			Cursor.Current = Cursors.AppStarting;

			frmOptions frm = new frmOptions(2);
			frm.Icon = (Icon)this.Icon.Clone();
			frm.BackgroundImage = (Image)this.BackgroundImage.Clone();

			frm.ShowDialog(this);
			
			if(!frm.Disposing)
				frm.Dispose();
		}
        #endregion

        #region Process Setting
        /// <summary>
        /// Raised on the render thread, since the handler is raised from Globals.Renderer.Render
        /// started above, and handed on to the form's thread. Success and Unregistered share one
        /// path. A ResultCode not listed here leaves the form busy, because nothing calls ResetForm.
        /// </summary>
        private void Renderer_OnRenderComplete(RendererResult result, int number)
		{
			if(this.InvokeRequired)
			{
				// Re-posts itself with the same arguments to the form's thread and returns, so
				// everything below touches controls only on the UI thread.
				this.BeginInvoke(new Renderer.RenderCompletedHandler(Renderer_OnRenderComplete), new object[] {result, number});
				return;
			}

		    ErrorDialogBeenShown = false;

			// For number = 1 the cancel text reads "1 thumbnail had been generated"; for 3 it
			// reads "3 thumbnails had been generated".
			string plural = null;
			if(number == 1) plural = " thumbnail had";
			else plural = " thumbnails had";

			switch (result.ResultCode)
			{
				case RendererResultCode.Success:
				case RendererResultCode.Unregistered:
					this.ThumbGenerationBatchCompleted(result, number, plural);
					break;
					
				case RendererResultCode.Cancel:
					MessageBox.Show(this, "You have cancelled the creation of the thumbnails\r\n\r\n" + number + plural + " been generated before the cancel.", "User Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
					status.Panels[0].Text = "Cancelled";
					this.FinaliseAfterGeneration(false);
					break;

				case RendererResultCode.Exception:
					Functions.ErrorBox("Creation of the thumbnails has failed.\r\n\r\nPlease check if one or more of the source images are corrupted and also the permissions on the target folder are properly set to allow the creation of new files.", result.RendererException.Message);
					status.Panels[0].Text = "Error";
					this.FinaliseAfterGeneration(false);
					break;
			}
		}
		
		/// <summary>
		/// Raised on the render thread and handed on to the form's thread. The preview form is
		/// created through BeginInvoke on createForm.
		/// </summary>
		private void PreviewRenderer_OnRenderComplete(RendererResult result, int number)
		{
			if(this.InvokeRequired)
			{
				// Re-posts to the form's thread like the main render handler.
				this.BeginInvoke(new Renderer.RenderCompletedHandler(PreviewRenderer_OnRenderComplete), new object[] {result, number});
				return;
			}

			// A failed preview only resets the form. FinaliseAfterGeneration is not reached, so no
			// log dialog and no folder opening.
			if(result.ResultCode == RendererResultCode.Exception)
			{
				Functions.ErrorBox("The preview image could not be generated.", result.RendererException.Message);
				this.ResetForm();
				return;
			}

			//Here we deal with Success and Unregistration
			if(result.ResultCode == RendererResultCode.Success)
			{
				// Only the first entry of LastRenderData is shown. An empty list still reaches
				// ResetForm, without a preview window.
				if(Globals.Renderer.LastRenderData.Count > 0)
				{
					RenderItemInfo rii = (RenderItemInfo) Globals.Renderer.LastRenderData[0];

					if(rii != null)
						this.BeginInvoke(this.createForm, new object[] {rii.ThumbFileInfo});
				}
			}
			
			// Runs before the posted createForm call, so CreateForm_Handler sets "Ready" after the
			// form is already idle.
			this.ResetForm();
		}

		/// <summary>
		/// Common tail for every finished, cancelled or failed run. In autostart mode it then exits
		/// the application, and no browser prompt is shown.
		/// </summary>
		private void FinaliseAfterGeneration(bool success)
		{
			// The log dialog opens when the profile asks for it, unless ShowSuccessSummary already
			// showed it for this run.
			if(Globals.CurrentProfile.ShowLogDialogBox && !this.ErrorDialogBeenShown)
			{
				status.Panels[0].Text = "Opening errors";
				this.ShowErrorDialogue();
			}

			string dest = this.txtDestination.Text.Trim();

			status.Panels[0].Text = "Opening destination";

			// The browser prompt appears only for successful, interactive web gallery runs.
			// Button2 makes "No" the default.
			if(Globals.CurrentProcessType == Globals.ProcessType.WebGallery && !ThumbMain.autostart)
			{
				if(success)
				{
					string message = (Globals.CurrentProfile.FtpInfo.Enabled)
						? "Would you like to view the local copy of the gallery in your browser now?"
						: "Would you like to view the gallery in your browser now?"
						;

					if(MessageBox.Show(this, message, "View Gallery", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						status.Panels[0].Text = "Launching gallery";
						
						try
						{
							// Opens index.html in the destination with the shell's default
							// handler; any failure to launch is ignored.
							System.Diagnostics.Process.Start(dest + "\\index.html");
						}
						catch{}
					}
				}
			}

			// Opening the folder depends on the profile setting and on the folder existing,
			// whatever the outcome of the run.
			if(Globals.CurrentProfile.OpenDestinationFolder && System.IO.Directory.Exists(dest))
			{
				status.Panels[0].Text = "Opening destination";

				try
				{
					System.Diagnostics.Process.Start(dest);
				}
				catch{}
			}
			
			status.Panels[0].Text = "Ready";

			// The form is reset first, since closing is refused while Globals.Working is set.
			this.ResetForm();
			if ( ThumbMain.autostart ) Application.Exit();
		}

		/// <summary>
		/// Success and Unregistered both arrive here; the second only adds the restriction notice
		/// when not in autostart.
		/// </summary>
		private void ThumbGenerationBatchCompleted(RendererResult success, int number, string plural)
		{
			//Here we deal with Success and Unregistration
			if(success.ResultCode == RendererResultCode.Unregistered && !ThumbMain.autostart)
			{
				MessageBox.Show("This unregistered version will only generate " + 50 + " thumbnails at a time\r\n\r\nThe licensed version has no restrictions and more features. You can register at http://www.vendor.example\r\n\r\nThank you", "Unlicensed Version Restriction", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
			// A web gallery keeps the form busy: the profile's HtmlInfo gets the thumbnail count,
			// and HtmlGenerator runs on its own background thread. Its completion handler
			// continues the chain.
			if(Globals.CurrentProcessType == Globals.ProcessType.WebGallery)
			{
				HtmlInfo shtml = Globals.CurrentProfile.HtmlInfo;
				shtml.SetNumberOfThumbs(number);
				
				HtmlGenerator generator = new HtmlGenerator(shtml);
				generator.ProgressChanged += new HtmlGenerator.HtmlProgressHandler(htmlRenderer_OnProgressChanged);
				generator.RenderComplete += new HtmlGenerator.HtmlCompletedHandler(htmlRenderer_OnRenderComplete);

				Globals._HtmlThread = new System.Threading.Thread( new System.Threading.ThreadStart( generator.Render ) );
				Globals._HtmlThread.Name = Globals.HTML_THREAD_NAME;
				Globals._HtmlThread.IsBackground = true;
				Globals._HtmlThread.Start();
			}
			else
			{
				string noun = null;
			
				// For number = 1 the summary reads "1 file"; otherwise it reads "files".
				if(number == 1) noun = "file";
				else noun = "files";

				this.ShowSuccessSummary(number, plural, noun);
				this.FinaliseAfterGeneration(true);
			}
		}
		
		/// <summary>
		/// AddGetError(null, false) is used here to read the collected error list. Any entry
		/// produces a warning and the log dialog, even in autostart mode; the success box appears
		/// only when there are no errors and autostart is off.
		/// </summary>
		private void ShowSuccessSummary(int number, string plural, string noun)
		{
			if(Globals.Renderer.AddGetError(null, false).Count > 0)
			{
				MessageBox.Show(this, number + plural + " been created but there were errors with one or more " + noun + ".\r\n\r\nPlease check if one or more of the source images are corrupted and also the permissions on the target folder are properly set to allow the creation of new files.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				status.Panels[0].Text = "Ready";
				this.ShowErrorDialogue();
			    // Stops FinaliseAfterGeneration from opening the same log again.
			    ErrorDialogBeenShown = true;
			}
			else if(!ThumbMain.autostart)
			{
				if(Globals.CurrentProcessType == Globals.ProcessType.Thumbnails)
				{
					MessageBox.Show(this, "All thumbnails created successfully! ("+number+" "+noun+")", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if(Globals.CurrentProcessType == Globals.ProcessType.WebGallery)
				{
					MessageBox.Show(this, "Web gallery created successfully! ("+number+" "+noun+")", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				
				status.Panels[0].Text = "Ready";
			}
		}

		private void ShowErrorDialogue()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Shows the renderer's collected errors modally, with cloned icon and background, then
			// disposes the dialog.
			frmLogDialog ldfrm = new frmLogDialog(Globals.Renderer.AddGetError(null, false));
			ldfrm.Icon = (Icon)this.Icon.Clone();
			ldfrm.BackgroundImage = (Image)this.BackgroundImage.Clone();
			ldfrm.ShowDialog(this);
			ldfrm.Dispose();
			Cursor.Current = Cursors.Default;
		}

		internal void SetFormToBusy()
		{
			// Working is set before the buttons update, since UpdateButtonEnabled derives its
			// state from it. cmdStart stays enabled so it can act as Cancel.
			Globals.Working = true;
			cmdStart.Text = "&Cancel";
			this.UpdateButtonEnabled();
			Cursor.Current = Cursors.AppStarting;
		}

		private void UpdateButtonEnabled()
		{
			// pSetSource, pSetDest and the type pictures are not disabled here; their handlers
			// check Globals.Working themselves.
			bool enabled = !Globals.Working;

			cmdOptions.Enabled = enabled;
			cmdProfiles.Enabled = enabled;
			cmdSource.Enabled = enabled;
			cmdDestination.Enabled = enabled;
			txtSource.Enabled = enabled;
			txtDestination.Enabled = enabled;
			cmdSourceView.Enabled = enabled;
			cmdDestView.Enabled = enabled;
			cmdPreview.Enabled = enabled;
		}

		internal void ResetForm()
		{
			// Clears Working, restores the Start caption, empties the progress bar and re-enables
			// the inputs.
			Globals.Working = false;
			cmdStart.Text = "&Start";
			cmdStart.Enabled = true;
			status.progressBar.Value = 0;
			this.UpdateButtonEnabled();
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Process Updates
		private void Renderer_OnProgressChanged(int progress, int total)
		{
			// Called on the render thread, so the update is posted to the status bar's thread.
			status.BeginInvoke(this.updateProgress, new Object[] {"Creating", progress, total});
		}

		private void UpdateProgress_Updated(string text, int progress, int total)
		{
			status.progressBar.Minimum = 0;
			// Maximum is set before Value so the new value falls inside the range.
			status.progressBar.Maximum = total;
			status.progressBar.Value = progress;
			
			// A total of zero shows "Nothing to do" and avoids dividing by zero. Otherwise, for
			// example, progress 25 of total 200 gives "Creating: 12.50%".
			if(total == 0)
			{
				status.Panels[0].Text = "Nothing to do";
				return;
			}
			else
			{
				status.Panels[0].Text = string.Format(text + ": {0:n2}%", ((float)progress/total)*100);
			}
		}
		#endregion

		#region Main Window (Loading, Closing)
		private void frmMain_Closing(object sender, CancelEventArgs e)
		{
			// Closing is refused while a run is active; the user must cancel or wait.
			if(Globals.Working)
			{
				e.Cancel = true;
				return;
			}

			Cursor.Current = Cursors.AppStarting;
			status.Panels[0].Text = "Saving defaults";
			// Saves the trimmed folders, the current process type and the tip panel visibility,
			// which frmMain_Load and the constructor read back next start.
			string[] PathDefault = {this.txtSource.Text.Trim(), this.txtDestination.Text.Trim() };
			Functions.SetProcessType(Globals.CurrentProcessType);
			Functions.SetDefaultPaths(PathDefault);
			Functions.SetTips(this.pnlAssist.Visible);
			status.Panels[0].Text = "Ready";
			Cursor.Current = Cursors.Default;
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			// Aborts any worker thread still referenced when the window has closed. Exceptions
			// from Abort are ignored.
			if(Globals._RenderThread != null)
			{
				try{Globals._RenderThread.Abort();}catch{}
			}
			
			if(Globals._HtmlThread != null)
			{
				try{Globals._HtmlThread.Abort();}catch{}
			}

			if(Globals._UploadThread != null)
			{
				try{Globals._UploadThread.Abort();}catch{}
			}
		}

		#endregion

		#region Types of process to carry out

		/// <summary>
		/// Shows the "on" picture for thumbnails and the "off" picture for the gallery, and records
		/// the type. It does nothing while a run is active.
		/// </summary>
		private void SetThumbButton()
		{
			if(!Globals.Working)
			{
				pThumbsOn.Visible = true;
				pWebOff.Visible = true;
				pThumbsOff.Visible = false;
				pWebOn.Visible = false;
				Globals.CurrentProcessType = Globals.ProcessType.Thumbnails;
			}
		}

		private void SetWebButton()
		{
			if(!Globals.Working)
			{
				pWebOn.Visible = true;
				pThumbsOff.Visible = true;
				pWebOff.Visible = false;
				pThumbsOn.Visible = false;
				Globals.CurrentProcessType = Globals.ProcessType.WebGallery;
			}
		}

		/// <summary>
		/// Both gallery pictures are wired to this handler, so clicking the already selected one
		/// just selects it again.
		/// </summary>
		private void pWebOff_Click(object sender, System.EventArgs e)
		{
			this.SetWebButton();
		}

		private void pThumbsOn_Click(object sender, System.EventArgs e)
		{
			this.SetThumbButton();
		}
		#endregion

		private void pnlLaunchAbout_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			frmAbout frm = new frmAbout();
			frm.ShowDialog(this);
			frm.Dispose();
			Cursor.Current = Cursors.Default;
		}

		private void mnuHideTips_Click(object sender, System.EventArgs e)
		{
			pnlAssist.Visible = false;
			lblShowTips.Visible = true;
		}

		private void lblShowTips_Click(object sender, System.EventArgs e)
		{
			pnlAssist.Visible = true;
			lblShowTips.Visible = false;
		}

		/// <summary>
		/// Functions.NextTip advances Globals.CurrentTip, whose short text is then shown in the
		/// bubble.
		/// </summary>
		private void NextTip()
		{
			Functions.NextTip();
			lblAssist.Text = Globals.CurrentTip.Short;
		}
		
		private void mnuNextTip_Click(object sender, System.EventArgs e)
		{
			this.NextTip();
		}

		private void lblAssist_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button advances the tip; other buttons do nothing in this handler.
			if(e.Button == MouseButtons.Left)
				this.NextTip();
		}

		private void mnuMoreInfoOnTip_Click(object sender, System.EventArgs e)
		{
			// Checks the short text, then shows the long text of the same tip.
			if(Globals.CurrentTip.Short != null)
			{
				MessageBox.Show(Globals.CurrentTip.Long, "More information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void cmdSourceView_Click(object sender, System.EventArgs e)
		{
			DirectoryInfo dir;

			try
			{
				// The DirectoryInfo constructor can throw for a malformed path, so both the
				// missing-folder case and that exception stop before the viewer opens.
				dir = new DirectoryInfo(this.txtSource.Text.Trim());

				if(!dir.Exists)
				{
					MessageBox.Show("The source folder doesn't exist. Please check it.", "Folder Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			catch(Exception c)
			{
				Functions.ErrorBox("Could not find the source folder", c.Message);
				return;
			}

			frmEXIFViewer exif = new frmEXIFViewer(this.txtSource.Text.Trim());
			exif.Icon = (Icon)this.Icon.Clone();
			exif.ShowDialog(this);
			exif.Dispose();
		}

		private void cmdDestView_Click(object sender, System.EventArgs e)
		{
			DirectoryInfo dir;

			try
			{
				// Same checks as cmdSourceView_Click, applied to the destination box.
				dir = new DirectoryInfo(this.txtDestination.Text.Trim());

				if(!dir.Exists)
				{
					MessageBox.Show("The destination folder doesn't exist. Please check it.", "Folder Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			catch(Exception c)
			{
				Functions.ErrorBox("Could not find the destination folder", c.Message);
				return;
			}

			frmEXIFViewer exif = new frmEXIFViewer(this.txtDestination.Text.Trim());
			exif.Icon = (Icon)this.Icon.Clone();
			exif.ShowDialog(this);
			exif.Dispose();
		}

		#region FTP and HTML methods
		#region HTML
		private void htmlRenderer_OnProgressChanged(int progress, int total)
		{
			status.BeginInvoke(this.updateProgress, new Object[] {"Creating HTML", progress, total});
		}
		
		private void htmlRenderer_OnRenderComplete(HtmlResult result, int number)
		{
			// Raised on the HTML thread; the rest runs on the form's thread
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new HtmlGenerator.HtmlCompletedHandler(htmlRenderer_OnRenderComplete), new object[] {result, number});
				return;
			}

			string plural = null;
			string noun = null;
			
			if(number == 1)
			{
				// For number = 1 the summary says "1 thumbnail had" and "index page"; otherwise
				// both are plural.
				plural = " thumbnail had";
				noun = "index page";
			}
			else
			{
				plural = " thumbnails had";
				noun = "index pages";
			}

			switch (result.ResultCode)
			{
				case HtmlResultCode.Success:
					// With FTP enabled the form stays busy while UploadOutputDirectory runs on its
					// own thread; ftpUpload_UploadComplete finishes the chain. Without FTP the run
					// ends here.
					if(Globals.CurrentProfile.FtpInfo.Enabled)
					{
						FtpUpload upload = new FtpUpload(Globals.CurrentProfile.FtpInfo);
						upload.ProgressChanged += new FtpUpload.FtpProgressHandler(ftpUpload_ProgressChanged);
						upload.UploadComplete += new FtpUpload.FtpCompletedHandler(ftpUpload_UploadComplete);

						Globals._UploadThread = new System.Threading.Thread( new System.Threading.ThreadStart( upload.UploadOutputDirectory ) );
						Globals._UploadThread.Name = Globals.FTP_THREAD_NAME;
						Globals._UploadThread.IsBackground = true;
						Globals._UploadThread.Start();
					}
					else
					{
						this.ShowSuccessSummary(number, plural, noun);
						this.FinaliseAfterGeneration(true);
					}
					break;

				case HtmlResultCode.Exception:
					Functions.ErrorBox("Creation of the HTML pages has failed.\r\n\r\nPlease check the your profile for errors, and system permissions, based on the 'Additional Information' below.", result.RendererException.Message);
					status.Panels[0].Text = "Error";
					this.FinaliseAfterGeneration(false);
					break;
			}
		}
		#endregion
		
		#region FTP
		private void ftpUpload_ProgressChanged(int progress, int total)
		{
			// Upload progress reuses the same posted update with the label "Uploading".
			status.BeginInvoke(this.updateProgress, new Object[] {"Uploading", progress, total});
		}

		private void ftpUpload_UploadComplete(UploadResult result, int number)
		{
			// Raised on the upload thread; the rest runs on the form's thread
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new FtpUpload.FtpCompletedHandler(ftpUpload_UploadComplete), new object[] {result, number});
				return;
			}

			string plural = null;
			string noun = null;

			// For number = 1 the texts say "1 file had" and "file"; any other count uses the
			// plural forms.
			if(number == 1)
			{
				plural = " file had";
				noun = "file";
			}
			else
			{
				plural = " files had";
				noun = "files";
			}

			switch (result.ResultCode)
			{
				case UploadResultCode.Success:
					ShowSuccessSummary(number, plural, noun);
					this.FinaliseAfterGeneration(true);
					break;

				case UploadResultCode.Cancel:
					MessageBox.Show(this, "You have cancelled the upload of the files.\r\n\r\n" + number + plural + " been uploaded before the cancel.", "User Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Information);
					status.Panels[0].Text = "Cancelled";
					this.FinaliseAfterGeneration(false);
					break;

				case UploadResultCode.Exception:
					Functions.ErrorBox("The FTP upload of the generated files has failed.\r\n\r\nPlease check the login details, remote path and permissions on the FTP server.", result.UploadException.Message);
					status.Panels[0].Text = "Upload Error";
					this.FinaliseAfterGeneration(false);
					break;
			}
		}
		#endregion
		#endregion

		#region Preview the image

		private void CreateForm_Handler(FileInfo file)
		{
			// The preview window is modeless, so the main form stays usable while it is open.
			frmPreview previewer = new frmPreview(file);
			previewer.Icon = (Icon)this.Icon.Clone();
			previewer.Show();
			previewer.Focus();

			status.Panels[0].Text = "Ready";
		}

		private void cmdPreview_Click(object sender, System.EventArgs e)
		{
			if(Globals.Working) return;
			
			this.SetFormToBusy();
			status.Panels[0].Text = "Initialising";

		    Bitmap bmp = (Bitmap) this.picUnreg.BackgroundImage;

			// Preview renders into the system temp folder instead of the destination, and sets
			// Renderer.Preview so the completion goes to PreviewRenderer_OnRenderComplete.
			if(!Functions.InitialiseRenderer(this.txtSource.Text.Trim(), System.IO.Path.GetTempPath(), bmp))
			{
				status.Panels[0].Text = "Error";
				this.ResetForm();
				return;
			}

			// Set after a successful InitialiseRenderer and before the thread starts, so Render
			// sees preview mode from the beginning.
			Globals.Renderer.Preview = true;
			Globals.Renderer.RenderComplete += new Renderer.RenderCompletedHandler(PreviewRenderer_OnRenderComplete);
			Globals.Renderer.ProgressChanged += new Renderer.RenderProgressHandler(Renderer_OnProgressChanged);
			status.Panels[0].Text = "Creating...";
			
			Globals._RenderThread = new System.Threading.Thread( new System.Threading.ThreadStart( Globals.Renderer.Render ) );
			Globals._RenderThread.Name = Globals.THREAD_NAME;
			Globals._RenderThread.IsBackground = true;
			Globals._RenderThread.Start();
		}

		#endregion
	}
}
