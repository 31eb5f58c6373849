/*
 * Edits the HTML gallery settings of the Profile given to the constructor, across six tabs: page
 * text, thumbnail table, background, styles, navigation and effects. On Load the profile's
 * HtmlInfo is copied into text boxes, the background preview, and a set of font and colour dialogs
 * that hold the working values until OK. Four read-only rich text boxes preview each font and
 * colour against the chosen background. Nothing is written back until OK, when UpdateProfile
 * copies every field into the same Profile object in place; Cancel only closes. Validating
 * handlers with an ErrorProvider guard the four numeric table fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using quaveria.Dranefen.BalloonTip;

namespace quaveria.zenbeLia
{
	[DoNotObfuscate]
	internal class frmTemplate : DoubleBufferForm
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TabPage WebGalleryTab;
		private System.Windows.Forms.TabPage NavigationTab;
		private System.Windows.Forms.TabPage ThumbnailsTableTab;
		private System.Windows.Forms.GroupBox grpPageText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtThumbnailCaption;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtImagePageTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage BackgroundTab;
		private System.Windows.Forms.GroupBox grpPageBackground;
		private System.Windows.Forms.Button cmdClearImage;
		private System.Windows.Forms.Button cmdImage;
		private System.Windows.Forms.Button cmdBackgroundColour;
		private System.Windows.Forms.Panel pnlBackColour;
		private System.Windows.Forms.PictureBox picBackground;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtLastLink;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtNextLink;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtIndexLink;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtPreviousLink;
		private System.Windows.Forms.TextBox txtFirstLink;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox grpTable;
		private System.Windows.Forms.TextBox txtCellSpacing;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtCellPadding;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtRows;
		private System.Windows.Forms.TextBox txtColumns;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage EffectsTab;
		private System.Windows.Forms.TextBox txtPageTitle;
		private System.Windows.Forms.TabPage StylesTab;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RichTextBox TitleRichText;
		private System.Windows.Forms.RichTextBox BodyRichText;
		private System.Windows.Forms.RichTextBox CellRichText;
		private System.Windows.Forms.RichTextBox LinkRichText;
		private System.Windows.Forms.Button cmdTitleFont;
		private System.Windows.Forms.Button cmdBodyFont;
		private System.Windows.Forms.Button cmdCellFont;
		private System.Windows.Forms.Button cmdLinkFont;
		private System.Windows.Forms.FontDialog TitleFontDialog;
		private System.Windows.Forms.FontDialog BodyFontDialog;
		private System.Windows.Forms.FontDialog CellFontDialog;
		private System.Windows.Forms.FontDialog LinkFontDialog;
		private System.Windows.Forms.Button TitleColourButton;
		private System.Windows.Forms.Button BodyColourButton;
		private System.Windows.Forms.Button CellColourButton;
		private System.Windows.Forms.Button LinkColourButton;
		private quaveria.Dranefen.BalloonTip.BalloonToolTip bubbleTip;
		private System.Windows.Forms.ColorDialog TitleColour;
		private System.Windows.Forms.ColorDialog BodyColour;
		private System.Windows.Forms.ColorDialog CellColour;
		private System.Windows.Forms.ColorDialog LinkColour;
		private System.Windows.Forms.ColorDialog BackColour;
		private System.Windows.Forms.OpenFileDialog BackgroundImageDialog;
		private System.Windows.Forms.TextBox txtAltText;
		private System.Windows.Forms.ErrorProvider errProv;
		private System.Windows.Forms.Label lblMacro;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox picTable;
		private System.Windows.Forms.PictureBox picSignpost;
		private System.Windows.Forms.GroupBox grpCSSEffects;
		private System.Windows.Forms.ComboBox EffectsCombo;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblCSSEfx;
		/// <summary>
		/// The background image as it will be saved: a bare filename when the image sits in
		/// HtmlGenerator.TEMPLATE_DIRECTORY, otherwise a full path. It is empty after Clear, and
		/// stays null if the profile had no image and none was picked.
		/// </summary>
		private string _BackgroundImage;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The profile under edit, changed in place by UpdateProfile so the caller sees the new
		/// values on the same object. The Load handler dereferences it, so it must not be null.
		/// </summary>
		private Profile _EditProfile = null;

		/// <summary>
		/// tabIndex counts tab pages in the order they are added to tabs: 0 Page Text, 1 Thumbnails
		/// Table, 2 Background, 3 Styles, 4 Navigation, 5 Effects. The TabIndex properties set on
		/// the pages play no part in this. A value of -1 or less keeps the designer's selection of
		/// 0.
		/// </summary>
		public frmTemplate(Profile editProfile, int tabIndex)
		{
			InitializeComponent();
			_EditProfile = editProfile;
			if (tabIndex > -1)
			{
				tabs.SelectedIndex = tabIndex;
			}
		}

		/// <summary>
		/// components holds the balloon tooltip, which was created with it, so disposing it here
		/// releases the tooltip with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTemplate));
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.tabs = new System.Windows.Forms.TabControl();
			this.WebGalleryTab = new System.Windows.Forms.TabPage();
			this.lblMacro = new System.Windows.Forms.Label();
			this.grpPageText = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtAltText = new System.Windows.Forms.TextBox();
			this.txtPageTitle = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtThumbnailCaption = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtImagePageTitle = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ThumbnailsTableTab = new System.Windows.Forms.TabPage();
			this.grpTable = new System.Windows.Forms.GroupBox();
			this.txtCellSpacing = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtCellPadding = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtRows = new System.Windows.Forms.TextBox();
			this.txtColumns = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.picTable = new System.Windows.Forms.PictureBox();
			this.BackgroundTab = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.picBackground = new System.Windows.Forms.PictureBox();
			this.grpPageBackground = new System.Windows.Forms.GroupBox();
			this.cmdClearImage = new System.Windows.Forms.Button();
			this.cmdImage = new System.Windows.Forms.Button();
			this.cmdBackgroundColour = new System.Windows.Forms.Button();
			this.pnlBackColour = new System.Windows.Forms.Panel();
			this.StylesTab = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.LinkColourButton = new System.Windows.Forms.Button();
			this.CellColourButton = new System.Windows.Forms.Button();
			this.BodyColourButton = new System.Windows.Forms.Button();
			this.TitleColourButton = new System.Windows.Forms.Button();
			this.cmdLinkFont = new System.Windows.Forms.Button();
			this.cmdCellFont = new System.Windows.Forms.Button();
			this.cmdBodyFont = new System.Windows.Forms.Button();
			this.cmdTitleFont = new System.Windows.Forms.Button();
			this.LinkRichText = new System.Windows.Forms.RichTextBox();
			this.CellRichText = new System.Windows.Forms.RichTextBox();
			this.BodyRichText = new System.Windows.Forms.RichTextBox();
			this.TitleRichText = new System.Windows.Forms.RichTextBox();
			this.NavigationTab = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.picSignpost = new System.Windows.Forms.PictureBox();
			this.txtLastLink = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtNextLink = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtIndexLink = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtPreviousLink = new System.Windows.Forms.TextBox();
			this.txtFirstLink = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.EffectsTab = new System.Windows.Forms.TabPage();
			this.TitleFontDialog = new System.Windows.Forms.FontDialog();
			this.BodyFontDialog = new System.Windows.Forms.FontDialog();
			this.CellFontDialog = new System.Windows.Forms.FontDialog();
			this.LinkFontDialog = new System.Windows.Forms.FontDialog();
			this.bubbleTip = new quaveria.Dranefen.BalloonTip.BalloonToolTip(this.components);
			this.TitleColour = new System.Windows.Forms.ColorDialog();
			this.BodyColour = new System.Windows.Forms.ColorDialog();
			this.CellColour = new System.Windows.Forms.ColorDialog();
			this.LinkColour = new System.Windows.Forms.ColorDialog();
			this.BackColour = new System.Windows.Forms.ColorDialog();
			this.BackgroundImageDialog = new System.Windows.Forms.OpenFileDialog();
			this.errProv = new System.Windows.Forms.ErrorProvider();
			this.grpCSSEffects = new System.Windows.Forms.GroupBox();
			this.EffectsCombo = new System.Windows.Forms.ComboBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblCSSEfx = new System.Windows.Forms.Label();
			this.tabs.SuspendLayout();
			this.WebGalleryTab.SuspendLayout();
			this.grpPageText.SuspendLayout();
			this.ThumbnailsTableTab.SuspendLayout();
			this.grpTable.SuspendLayout();
			this.BackgroundTab.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grpPageBackground.SuspendLayout();
			this.StylesTab.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.NavigationTab.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.EffectsTab.SuspendLayout();
			this.grpCSSEffects.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(0, 0);
			this.textBox2.Name = "textBox2";
			this.textBox2.TabIndex = 0;
			this.textBox2.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.Location = new System.Drawing.Point(408, 280);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(88, 32);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "&OK";
			this.bubbleTip.SetToolTip(this.cmdOK, "Accept changes");
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.CausesValidation = false;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.Location = new System.Drawing.Point(312, 280);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 32);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			this.bubbleTip.SetToolTip(this.cmdCancel, "Cancel without saving changes");
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.WebGalleryTab);
			this.tabs.Controls.Add(this.ThumbnailsTableTab);
			this.tabs.Controls.Add(this.BackgroundTab);
			this.tabs.Controls.Add(this.StylesTab);
			this.tabs.Controls.Add(this.NavigationTab);
			this.tabs.Controls.Add(this.EffectsTab);
			this.tabs.Location = new System.Drawing.Point(80, 8);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(416, 264);
			this.tabs.TabIndex = 6;
			// 
			// WebGalleryTab
			// 
			this.WebGalleryTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.WebGalleryTab.Controls.Add(this.lblMacro);
			this.WebGalleryTab.Controls.Add(this.grpPageText);
			this.WebGalleryTab.Location = new System.Drawing.Point(4, 25);
			this.WebGalleryTab.Name = "WebGalleryTab";
			this.WebGalleryTab.Size = new System.Drawing.Size(408, 235);
			this.WebGalleryTab.TabIndex = 0;
			this.WebGalleryTab.Text = "Page Text";
			// 
			// lblMacro
			// 
			this.lblMacro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblMacro.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMacro.Location = new System.Drawing.Point(16, 168);
			this.lblMacro.Name = "lblMacro";
			this.lblMacro.Size = new System.Drawing.Size(376, 48);
			this.lblMacro.TabIndex = 3;
			this.lblMacro.Text = "[ImageIndex] = Current image number, [ImageCount] = Total number of images, [Ima" +
				"geFilesize] = Image file size, [ImageDimensions] = Image dimensions, [ThumbDimen" +
				"sions] = Thumbnail dimensions, [Filename] = Source image filename without extens" +
				"ion, [FilenameExt] = Source image filename with extension.";
			this.lblMacro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpPageText
			// 
			this.grpPageText.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.grpPageText.Controls.Add(this.pictureBox1);
			this.grpPageText.Controls.Add(this.txtAltText);
			this.grpPageText.Controls.Add(this.txtPageTitle);
			this.grpPageText.Controls.Add(this.label4);
			this.grpPageText.Controls.Add(this.txtThumbnailCaption);
			this.grpPageText.Controls.Add(this.label3);
			this.grpPageText.Controls.Add(this.txtImagePageTitle);
			this.grpPageText.Controls.Add(this.label2);
			this.grpPageText.Controls.Add(this.label1);
			this.grpPageText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpPageText.ForeColor = System.Drawing.Color.Black;
			this.grpPageText.Location = new System.Drawing.Point(16, 16);
			this.grpPageText.Name = "grpPageText";
			this.grpPageText.Size = new System.Drawing.Size(376, 136);
			this.grpPageText.TabIndex = 2;
			this.grpPageText.TabStop = false;
			this.grpPageText.Text = "Page Text";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(14, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 56);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// txtAltText
			// 
			this.txtAltText.Location = new System.Drawing.Point(160, 96);
			this.txtAltText.Name = "txtAltText";
			this.txtAltText.Size = new System.Drawing.Size(192, 20);
			this.txtAltText.TabIndex = 3;
			this.txtAltText.Text = "";
			this.bubbleTip.SetToolTip(this.txtAltText, "The text that will be displayed when the mouse is hovered over a thumbnail (ALT t" +
				"ext)");
			// 
			// txtPageTitle
			// 
			this.txtPageTitle.Location = new System.Drawing.Point(160, 24);
			this.txtPageTitle.Name = "txtPageTitle";
			this.txtPageTitle.Size = new System.Drawing.Size(192, 20);
			this.txtPageTitle.TabIndex = 0;
			this.txtPageTitle.Text = "";
			this.bubbleTip.SetToolTip(this.txtPageTitle, "Set the title text (or HTML) for the index pages");
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(64, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Hover Text:";
			// 
			// txtThumbnailCaption
			// 
			this.txtThumbnailCaption.Location = new System.Drawing.Point(160, 72);
			this.txtThumbnailCaption.Name = "txtThumbnailCaption";
			this.txtThumbnailCaption.Size = new System.Drawing.Size(192, 20);
			this.txtThumbnailCaption.TabIndex = 2;
			this.txtThumbnailCaption.Text = "";
			this.bubbleTip.SetToolTip(this.txtThumbnailCaption, "The text (or HTML) that will be displayed as a caption below each thumbnail in th" +
				"e gallery.");
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(64, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Thumb Caption:";
			// 
			// txtImagePageTitle
			// 
			this.txtImagePageTitle.Location = new System.Drawing.Point(160, 48);
			this.txtImagePageTitle.Name = "txtImagePageTitle";
			this.txtImagePageTitle.Size = new System.Drawing.Size(192, 20);
			this.txtImagePageTitle.TabIndex = 1;
			this.txtImagePageTitle.Text = "";
			this.bubbleTip.SetToolTip(this.txtImagePageTitle, "Set the title text (or HTML) for the image page titles");
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(64, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Image Page Title:";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(64, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Index Page Title:";
			// 
			// ThumbnailsTableTab
			// 
			this.ThumbnailsTableTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ThumbnailsTableTab.Controls.Add(this.grpTable);
			this.ThumbnailsTableTab.Location = new System.Drawing.Point(4, 22);
			this.ThumbnailsTableTab.Name = "ThumbnailsTableTab";
			this.ThumbnailsTableTab.Size = new System.Drawing.Size(408, 238);
			this.ThumbnailsTableTab.TabIndex = 3;
			this.ThumbnailsTableTab.Text = "Thumbnails Table";
			// 
			// grpTable
			// 
			this.grpTable.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.grpTable.Controls.Add(this.txtCellSpacing);
			this.grpTable.Controls.Add(this.label9);
			this.grpTable.Controls.Add(this.label8);
			this.grpTable.Controls.Add(this.txtCellPadding);
			this.grpTable.Controls.Add(this.label7);
			this.grpTable.Controls.Add(this.txtRows);
			this.grpTable.Controls.Add(this.txtColumns);
			this.grpTable.Controls.Add(this.label5);
			this.grpTable.Controls.Add(this.picTable);
			this.grpTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpTable.ForeColor = System.Drawing.Color.Black;
			this.grpTable.Location = new System.Drawing.Point(64, 32);
			this.grpTable.Name = "grpTable";
			this.grpTable.Size = new System.Drawing.Size(280, 152);
			this.grpTable.TabIndex = 1;
			this.grpTable.TabStop = false;
			this.grpTable.Text = "Thumbnails Table";
			// 
			// txtCellSpacing
			// 
			this.txtCellSpacing.Location = new System.Drawing.Point(192, 111);
			this.txtCellSpacing.MaxLength = 2;
			this.txtCellSpacing.Name = "txtCellSpacing";
			this.txtCellSpacing.Size = new System.Drawing.Size(56, 20);
			this.txtCellSpacing.TabIndex = 3;
			this.txtCellSpacing.Text = "";
			this.txtCellSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bubbleTip.SetToolTip(this.txtCellSpacing, "Spacing between the cells and adjacent cells in pixels");
			this.txtCellSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.txtCellSpacing_Validating);
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(112, 113);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 7;
			this.label9.Text = "Cell Spacing:";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(112, 84);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 6;
			this.label8.Text = "Cell Padding:";
			// 
			// txtCellPadding
			// 
			this.txtCellPadding.Location = new System.Drawing.Point(192, 82);
			this.txtCellPadding.MaxLength = 2;
			this.txtCellPadding.Name = "txtCellPadding";
			this.txtCellPadding.Size = new System.Drawing.Size(56, 20);
			this.txtCellPadding.TabIndex = 2;
			this.txtCellPadding.Text = "";
			this.txtCellPadding.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bubbleTip.SetToolTip(this.txtCellPadding, "Padding between the thumbnails in pixels.");
			this.txtCellPadding.Validating += new System.ComponentModel.CancelEventHandler(this.txtCellPadding_Validating);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(112, 55);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Rows:";
			// 
			// txtRows
			// 
			this.txtRows.Location = new System.Drawing.Point(192, 53);
			this.txtRows.MaxLength = 2;
			this.txtRows.Name = "txtRows";
			this.txtRows.Size = new System.Drawing.Size(56, 20);
			this.txtRows.TabIndex = 1;
			this.txtRows.Text = "";
			this.txtRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bubbleTip.SetToolTip(this.txtRows, "The maximum number of rows down the page");
			this.txtRows.Validating += new System.ComponentModel.CancelEventHandler(this.txtRows_Validating);
			// 
			// txtColumns
			// 
			this.txtColumns.Location = new System.Drawing.Point(192, 24);
			this.txtColumns.MaxLength = 2;
			this.txtColumns.Name = "txtColumns";
			this.txtColumns.Size = new System.Drawing.Size(56, 20);
			this.txtColumns.TabIndex = 0;
			this.txtColumns.Text = "";
			this.txtColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bubbleTip.SetToolTip(this.txtColumns, "The maximum number of thumbnails across the page.");
			this.txtColumns.Validating += new System.ComponentModel.CancelEventHandler(this.txtColumns_Validating);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(112, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Columns:";
			// 
			// picTable
			// 
			this.picTable.Image = ((System.Drawing.Image)(resources.GetObject("picTable.Image")));
			this.picTable.Location = new System.Drawing.Point(16, 24);
			this.picTable.Name = "picTable";
			this.picTable.Size = new System.Drawing.Size(88, 56);
			this.picTable.TabIndex = 2;
			this.picTable.TabStop = false;
			// 
			// BackgroundTab
			// 
			this.BackgroundTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.BackgroundTab.Controls.Add(this.groupBox2);
			this.BackgroundTab.Controls.Add(this.grpPageBackground);
			this.BackgroundTab.Location = new System.Drawing.Point(4, 22);
			this.BackgroundTab.Name = "BackgroundTab";
			this.BackgroundTab.Size = new System.Drawing.Size(408, 238);
			this.BackgroundTab.TabIndex = 4;
			this.BackgroundTab.Text = "Background";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.groupBox2.Controls.Add(this.picBackground);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox2.ForeColor = System.Drawing.Color.Black;
			this.groupBox2.Location = new System.Drawing.Point(256, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(136, 128);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Background Image";
			// 
			// picBackground
			// 
			this.picBackground.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picBackground.Location = new System.Drawing.Point(8, 24);
			this.picBackground.Name = "picBackground";
			this.picBackground.Size = new System.Drawing.Size(120, 88);
			this.picBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBackground.TabIndex = 6;
			this.picBackground.TabStop = false;
			this.bubbleTip.SetToolTip(this.picBackground, "Background image preview (stretched to fit)");
			// 
			// grpPageBackground
			// 
			this.grpPageBackground.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.grpPageBackground.Controls.Add(this.cmdClearImage);
			this.grpPageBackground.Controls.Add(this.cmdImage);
			this.grpPageBackground.Controls.Add(this.cmdBackgroundColour);
			this.grpPageBackground.Controls.Add(this.pnlBackColour);
			this.grpPageBackground.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpPageBackground.ForeColor = System.Drawing.Color.Black;
			this.grpPageBackground.Location = new System.Drawing.Point(16, 48);
			this.grpPageBackground.Name = "grpPageBackground";
			this.grpPageBackground.Size = new System.Drawing.Size(232, 128);
			this.grpPageBackground.TabIndex = 4;
			this.grpPageBackground.TabStop = false;
			this.grpPageBackground.Text = "Page Background";
			// 
			// cmdClearImage
			// 
			this.cmdClearImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdClearImage.Location = new System.Drawing.Point(16, 88);
			this.cmdClearImage.Name = "cmdClearImage";
			this.cmdClearImage.Size = new System.Drawing.Size(200, 23);
			this.cmdClearImage.TabIndex = 2;
			this.cmdClearImage.Text = "Clea&r Background Image";
			this.bubbleTip.SetToolTip(this.cmdClearImage, "Remove the background image and just use a solid colour");
			this.cmdClearImage.Click += new System.EventHandler(this.cmdClearImage_Click);
			// 
			// cmdImage
			// 
			this.cmdImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdImage.Location = new System.Drawing.Point(16, 56);
			this.cmdImage.Name = "cmdImage";
			this.cmdImage.Size = new System.Drawing.Size(200, 23);
			this.cmdImage.TabIndex = 1;
			this.cmdImage.Text = "Select Background &Image";
			this.bubbleTip.SetToolTip(this.cmdImage, "Select a background image for the gallery pages");
			this.cmdImage.Click += new System.EventHandler(this.cmdImage_Click);
			// 
			// cmdBackgroundColour
			// 
			this.cmdBackgroundColour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdBackgroundColour.Location = new System.Drawing.Point(16, 24);
			this.cmdBackgroundColour.Name = "cmdBackgroundColour";
			this.cmdBackgroundColour.Size = new System.Drawing.Size(160, 24);
			this.cmdBackgroundColour.TabIndex = 0;
			this.cmdBackgroundColour.Text = "Select Background &Colour";
			this.bubbleTip.SetToolTip(this.cmdBackgroundColour, @"Select the base background colour for the gallery. If using drop shadow effects, you should also set the correct background colour there.");
			this.cmdBackgroundColour.Click += new System.EventHandler(this.cmdBackgroundColour_Click);
			// 
			// pnlBackColour
			// 
			this.pnlBackColour.BackColor = System.Drawing.Color.Black;
			this.pnlBackColour.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlBackColour.Location = new System.Drawing.Point(184, 24);
			this.pnlBackColour.Name = "pnlBackColour";
			this.pnlBackColour.Size = new System.Drawing.Size(32, 24);
			this.pnlBackColour.TabIndex = 0;
			this.bubbleTip.SetToolTip(this.pnlBackColour, "Selected background colour");
			// 
			// StylesTab
			// 
			this.StylesTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.StylesTab.Controls.Add(this.groupBox3);
			this.StylesTab.Location = new System.Drawing.Point(4, 22);
			this.StylesTab.Name = "StylesTab";
			this.StylesTab.Size = new System.Drawing.Size(408, 238);
			this.StylesTab.TabIndex = 6;
			this.StylesTab.Text = "Styles";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.LinkColourButton);
			this.groupBox3.Controls.Add(this.CellColourButton);
			this.groupBox3.Controls.Add(this.BodyColourButton);
			this.groupBox3.Controls.Add(this.TitleColourButton);
			this.groupBox3.Controls.Add(this.cmdLinkFont);
			this.groupBox3.Controls.Add(this.cmdCellFont);
			this.groupBox3.Controls.Add(this.cmdBodyFont);
			this.groupBox3.Controls.Add(this.cmdTitleFont);
			this.groupBox3.Controls.Add(this.LinkRichText);
			this.groupBox3.Controls.Add(this.CellRichText);
			this.groupBox3.Controls.Add(this.BodyRichText);
			this.groupBox3.Controls.Add(this.TitleRichText);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox3.Location = new System.Drawing.Point(16, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(376, 200);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Fonts and Colours";
			// 
			// LinkColourButton
			// 
			this.LinkColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LinkColourButton.Location = new System.Drawing.Point(152, 144);
			this.LinkColourButton.Name = "LinkColourButton";
			this.LinkColourButton.Size = new System.Drawing.Size(32, 32);
			this.LinkColourButton.TabIndex = 11;
			this.LinkColourButton.Text = "C";
			this.bubbleTip.SetToolTip(this.LinkColourButton, "Choose colour");
			this.LinkColourButton.Click += new System.EventHandler(this.LinkColourButton_Click);
			// 
			// CellColourButton
			// 
			this.CellColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CellColourButton.Location = new System.Drawing.Point(152, 104);
			this.CellColourButton.Name = "CellColourButton";
			this.CellColourButton.Size = new System.Drawing.Size(32, 32);
			this.CellColourButton.TabIndex = 10;
			this.CellColourButton.Text = "C";
			this.bubbleTip.SetToolTip(this.CellColourButton, "Choose colour");
			this.CellColourButton.Click += new System.EventHandler(this.CellColourButton_Click);
			// 
			// BodyColourButton
			// 
			this.BodyColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BodyColourButton.Location = new System.Drawing.Point(152, 64);
			this.BodyColourButton.Name = "BodyColourButton";
			this.BodyColourButton.Size = new System.Drawing.Size(32, 32);
			this.BodyColourButton.TabIndex = 9;
			this.BodyColourButton.Text = "C";
			this.bubbleTip.SetToolTip(this.BodyColourButton, "Choose colour");
			this.BodyColourButton.Click += new System.EventHandler(this.BodyColourButton_Click);
			// 
			// TitleColourButton
			// 
			this.TitleColourButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.TitleColourButton.Location = new System.Drawing.Point(152, 24);
			this.TitleColourButton.Name = "TitleColourButton";
			this.TitleColourButton.Size = new System.Drawing.Size(32, 32);
			this.TitleColourButton.TabIndex = 8;
			this.TitleColourButton.Text = "C";
			this.bubbleTip.SetToolTip(this.TitleColourButton, "Choose colour");
			this.TitleColourButton.Click += new System.EventHandler(this.TitleColourButton_Click);
			// 
			// cmdLinkFont
			// 
			this.cmdLinkFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdLinkFont.Location = new System.Drawing.Point(16, 144);
			this.cmdLinkFont.Name = "cmdLinkFont";
			this.cmdLinkFont.Size = new System.Drawing.Size(128, 32);
			this.cmdLinkFont.TabIndex = 7;
			this.cmdLinkFont.Text = "Select &LINK font";
			this.bubbleTip.SetToolTip(this.cmdLinkFont, "Select the font for the navigation hyperlinks");
			this.cmdLinkFont.Click += new System.EventHandler(this.cmdLinkFont_Click);
			// 
			// cmdCellFont
			// 
			this.cmdCellFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCellFont.Location = new System.Drawing.Point(16, 104);
			this.cmdCellFont.Name = "cmdCellFont";
			this.cmdCellFont.Size = new System.Drawing.Size(128, 32);
			this.cmdCellFont.TabIndex = 6;
			this.cmdCellFont.Text = "Select &CELL font";
			this.bubbleTip.SetToolTip(this.cmdCellFont, "Select the font for the text within the thumbnail table");
			this.cmdCellFont.Click += new System.EventHandler(this.cmdCellFont_Click);
			// 
			// cmdBodyFont
			// 
			this.cmdBodyFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdBodyFont.Location = new System.Drawing.Point(16, 64);
			this.cmdBodyFont.Name = "cmdBodyFont";
			this.cmdBodyFont.Size = new System.Drawing.Size(128, 32);
			this.cmdBodyFont.TabIndex = 5;
			this.cmdBodyFont.Text = "Select &BODY font";
			this.bubbleTip.SetToolTip(this.cmdBodyFont, "Select the font for the main body text");
			this.cmdBodyFont.Click += new System.EventHandler(this.cmdBodyFont_Click);
			// 
			// cmdTitleFont
			// 
			this.cmdTitleFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdTitleFont.Location = new System.Drawing.Point(16, 24);
			this.cmdTitleFont.Name = "cmdTitleFont";
			this.cmdTitleFont.Size = new System.Drawing.Size(128, 32);
			this.cmdTitleFont.TabIndex = 4;
			this.cmdTitleFont.Text = "Select &TITLE font";
			this.bubbleTip.SetToolTip(this.cmdTitleFont, "Select the font for the page titles");
			this.cmdTitleFont.Click += new System.EventHandler(this.cmdTitleFont_Click);
			// 
			// LinkRichText
			// 
			this.LinkRichText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LinkRichText.Location = new System.Drawing.Point(192, 144);
			this.LinkRichText.Name = "LinkRichText";
			this.LinkRichText.ReadOnly = true;
			this.LinkRichText.Size = new System.Drawing.Size(176, 40);
			this.LinkRichText.TabIndex = 3;
			this.LinkRichText.Text = "Link Font";
			// 
			// CellRichText
			// 
			this.CellRichText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CellRichText.Location = new System.Drawing.Point(192, 104);
			this.CellRichText.Name = "CellRichText";
			this.CellRichText.ReadOnly = true;
			this.CellRichText.Size = new System.Drawing.Size(176, 40);
			this.CellRichText.TabIndex = 2;
			this.CellRichText.Text = "Cell Font";
			// 
			// BodyRichText
			// 
			this.BodyRichText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.BodyRichText.Location = new System.Drawing.Point(192, 64);
			this.BodyRichText.Name = "BodyRichText";
			this.BodyRichText.ReadOnly = true;
			this.BodyRichText.Size = new System.Drawing.Size(176, 40);
			this.BodyRichText.TabIndex = 1;
			this.BodyRichText.Text = "Body Font";
			// 
			// TitleRichText
			// 
			this.TitleRichText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TitleRichText.Location = new System.Drawing.Point(192, 24);
			this.TitleRichText.Name = "TitleRichText";
			this.TitleRichText.ReadOnly = true;
			this.TitleRichText.Size = new System.Drawing.Size(176, 40);
			this.TitleRichText.TabIndex = 0;
			this.TitleRichText.Text = "Title Font";
			// 
			// NavigationTab
			// 
			this.NavigationTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.NavigationTab.Controls.Add(this.groupBox1);
			this.NavigationTab.Location = new System.Drawing.Point(4, 25);
			this.NavigationTab.Name = "NavigationTab";
			this.NavigationTab.Size = new System.Drawing.Size(408, 235);
			this.NavigationTab.TabIndex = 1;
			this.NavigationTab.Text = "Navigation";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.groupBox1.Controls.Add(this.picSignpost);
			this.groupBox1.Controls.Add(this.txtLastLink);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.txtNextLink);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txtIndexLink);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.txtPreviousLink);
			this.groupBox1.Controls.Add(this.txtFirstLink);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(64, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 152);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Navigation Bar";
			// 
			// picSignpost
			// 
			this.picSignpost.Image = ((System.Drawing.Image)(resources.GetObject("picSignpost.Image")));
			this.picSignpost.Location = new System.Drawing.Point(16, 24);
			this.picSignpost.Name = "picSignpost";
			this.picSignpost.Size = new System.Drawing.Size(80, 64);
			this.picSignpost.TabIndex = 10;
			this.picSignpost.TabStop = false;
			// 
			// txtLastLink
			// 
			this.txtLastLink.Location = new System.Drawing.Point(176, 120);
			this.txtLastLink.MaxLength = 2000;
			this.txtLastLink.Name = "txtLastLink";
			this.txtLastLink.Size = new System.Drawing.Size(72, 20);
			this.txtLastLink.TabIndex = 4;
			this.txtLastLink.Text = "";
			this.bubbleTip.SetToolTip(this.txtLastLink, "The text (or HTML) to link to the last page");
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(104, 122);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 16);
			this.label14.TabIndex = 9;
			this.label14.Text = "Last:";
			// 
			// txtNextLink
			// 
			this.txtNextLink.Location = new System.Drawing.Point(176, 96);
			this.txtNextLink.MaxLength = 2000;
			this.txtNextLink.Name = "txtNextLink";
			this.txtNextLink.Size = new System.Drawing.Size(72, 20);
			this.txtNextLink.TabIndex = 3;
			this.txtNextLink.Text = "";
			this.bubbleTip.SetToolTip(this.txtNextLink, "The text (or HTML) to link to the next page");
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(104, 98);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(56, 16);
			this.label10.TabIndex = 7;
			this.label10.Text = "Next:";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(104, 74);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 16);
			this.label11.TabIndex = 6;
			this.label11.Text = "Index:";
			// 
			// txtIndexLink
			// 
			this.txtIndexLink.Location = new System.Drawing.Point(176, 72);
			this.txtIndexLink.MaxLength = 2000;
			this.txtIndexLink.Name = "txtIndexLink";
			this.txtIndexLink.Size = new System.Drawing.Size(72, 20);
			this.txtIndexLink.TabIndex = 2;
			this.txtIndexLink.Text = "";
			this.bubbleTip.SetToolTip(this.txtIndexLink, "The text (or HTML) to link to the gallery index");
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(104, 50);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "Previous:";
			// 
			// txtPreviousLink
			// 
			this.txtPreviousLink.Location = new System.Drawing.Point(176, 48);
			this.txtPreviousLink.MaxLength = 2000;
			this.txtPreviousLink.Name = "txtPreviousLink";
			this.txtPreviousLink.Size = new System.Drawing.Size(72, 20);
			this.txtPreviousLink.TabIndex = 1;
			this.txtPreviousLink.Text = "";
			this.bubbleTip.SetToolTip(this.txtPreviousLink, "The text (or HTML) to link to the previous page");
			// 
			// txtFirstLink
			// 
			this.txtFirstLink.Location = new System.Drawing.Point(176, 24);
			this.txtFirstLink.MaxLength = 2000;
			this.txtFirstLink.Name = "txtFirstLink";
			this.txtFirstLink.Size = new System.Drawing.Size(72, 20);
			this.txtFirstLink.TabIndex = 0;
			this.txtFirstLink.Text = "";
			this.bubbleTip.SetToolTip(this.txtFirstLink, "The text (or HTML) to link to the first page");
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(104, 26);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 16);
			this.label13.TabIndex = 0;
			this.label13.Text = "First:";
			// 
			// EffectsTab
			// 
			this.EffectsTab.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.EffectsTab.Controls.Add(this.grpCSSEffects);
			this.EffectsTab.Location = new System.Drawing.Point(4, 25);
			this.EffectsTab.Name = "EffectsTab";
			this.EffectsTab.Size = new System.Drawing.Size(408, 235);
			this.EffectsTab.TabIndex = 5;
			this.EffectsTab.Text = "Effects";
			// 
			// TitleFontDialog
			// 
			this.TitleFontDialog.FontMustExist = true;
			// 
			// BodyFontDialog
			// 
			this.BodyFontDialog.FontMustExist = true;
			// 
			// CellFontDialog
			// 
			this.CellFontDialog.FontMustExist = true;
			// 
			// LinkFontDialog
			// 
			this.LinkFontDialog.FontMustExist = true;
			// 
			// TitleColour
			// 
			this.TitleColour.AnyColor = true;
			this.TitleColour.FullOpen = true;
			// 
			// BodyColour
			// 
			this.BodyColour.AnyColor = true;
			this.BodyColour.FullOpen = true;
			// 
			// CellColour
			// 
			this.CellColour.AnyColor = true;
			this.CellColour.FullOpen = true;
			// 
			// LinkColour
			// 
			this.LinkColour.AnyColor = true;
			this.LinkColour.FullOpen = true;
			// 
			// BackColour
			// 
			this.BackColour.AnyColor = true;
			this.BackColour.FullOpen = true;
			// 
			// BackgroundImageDialog
			// 
			this.BackgroundImageDialog.Filter = "JPEG Images (*.jpg)|*.jpg|GIF Images (*.gif)|*.gif|PNG Images (*.png)|*.png|Web " +
				"image types (JPG, PNG, GIF)|*.jpg;*.png;*.gif";
			this.BackgroundImageDialog.FilterIndex = 4;
			this.BackgroundImageDialog.Title = "Select image for gallery page background";
			// 
			// errProv
			// 
			this.errProv.ContainerControl = this;
			// 
			// grpCSSEffects
			// 
			this.grpCSSEffects.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.grpCSSEffects.Controls.Add(this.lblCSSEfx);
			this.grpCSSEffects.Controls.Add(this.pictureBox2);
			this.grpCSSEffects.Controls.Add(this.EffectsCombo);
			this.grpCSSEffects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpCSSEffects.ForeColor = System.Drawing.Color.Black;
			this.grpCSSEffects.Location = new System.Drawing.Point(40, 24);
			this.grpCSSEffects.Name = "grpCSSEffects";
			this.grpCSSEffects.Size = new System.Drawing.Size(328, 176);
			this.grpCSSEffects.TabIndex = 4;
			this.grpCSSEffects.TabStop = false;
			this.grpCSSEffects.Text = "CSS Thumbnail Hover Effects";
			// 
			// EffectsCombo
			// 
			this.EffectsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EffectsCombo.Items.AddRange(new object[] {
															  "None",
															  "Blur Hover Effect",
															  "Opacity Hover Effect"});
			this.EffectsCombo.Location = new System.Drawing.Point(104, 32);
			this.EffectsCombo.Name = "EffectsCombo";
			this.EffectsCombo.Size = new System.Drawing.Size(208, 24);
			this.EffectsCombo.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 24);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(88, 96);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// lblCSSEfx
			// 
			this.lblCSSEfx.Location = new System.Drawing.Point(104, 72);
			this.lblCSSEfx.Name = "lblCSSEfx";
			this.lblCSSEfx.Size = new System.Drawing.Size(208, 96);
			this.lblCSSEfx.TabIndex = 2;
			this.lblCSSEfx.Text = "CSS filter effects will be applied to the thumbnails when the mouse is hovered ov" +
				"er them. This looks great but only works if all thumbnails are the same size, he" +
				"nce the \'crop\' resize method must be selected to enable these options.";
			// 
			// frmTemplate
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(506, 320);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmTemplate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Web Gallery Template Settings";
			this.Load += new System.EventHandler(this.frmTemplate_Load);
			this.tabs.ResumeLayout(false);
			this.WebGalleryTab.ResumeLayout(false);
			this.grpPageText.ResumeLayout(false);
			this.ThumbnailsTableTab.ResumeLayout(false);
			this.grpTable.ResumeLayout(false);
			this.BackgroundTab.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.grpPageBackground.ResumeLayout(false);
			this.StylesTab.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.NavigationTab.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.EffectsTab.ResumeLayout(false);
			this.grpCSSEffects.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Closes without calling UpdateProfile, so no edits reach the profile. cmdCancel has
		/// CausesValidation off, so an invalid numeric field does not block this click.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The font dialog itself stores the chosen font. On Cancel it keeps its previous Font and
		/// the previews are left as they were.
		/// </summary>
		private void cmdTitleFont_Click(object sender, System.EventArgs e)
		{
			if (TitleFontDialog.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		/// <summary>
		/// Same pattern as the title font, using the body dialog.
		/// </summary>
		private void cmdBodyFont_Click(object sender, System.EventArgs e)
		{
			if (BodyFontDialog.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		/// <summary>
		/// Same pattern, using the cell dialog.
		/// </summary>
		private void cmdCellFont_Click(object sender, System.EventArgs e)
		{
			if (CellFontDialog.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		/// <summary>
		/// Same pattern, using the link dialog.
		/// </summary>
		private void cmdLinkFont_Click(object sender, System.EventArgs e)
		{
			if (LinkFontDialog.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		/// <summary>
		/// Seeds the dialogs that act as the working store, which UpdateRichTextBoxes and
		/// UpdateProfileWithFonts read later. Each font's colour is kept in its own ColorDialog
		/// rather than in the FontDialog.
		/// </summary>
		private void SetFontDialogsFromProfile()
		{
			TitleFontDialog.Font = BuildFontFromFontInfo(_EditProfile.HtmlInfo.TitleFont);
			BodyFontDialog.Font = BuildFontFromFontInfo(_EditProfile.HtmlInfo.BodyFont);
			CellFontDialog.Font = BuildFontFromFontInfo(_EditProfile.HtmlInfo.CellFont);
			LinkFontDialog.Font = BuildFontFromFontInfo(_EditProfile.HtmlInfo.LinkFont);
			TitleColour.Color = _EditProfile.HtmlInfo.TitleFont.Colour;
			BodyColour.Color = _EditProfile.HtmlInfo.BodyFont.Colour;
			CellColour.Color = _EditProfile.HtmlInfo.CellFont.Colour;
			LinkColour.Color = _EditProfile.HtmlInfo.LinkFont.Colour;
		}

		/// <summary>
		/// Fills the non-font controls. Numbers go in through ToString, so a Rows of 4 shows as
		/// "4". MaxLength 2 limits only typing, not text set here.
		/// </summary>
		private void PopulateOtherFieldsFromProfile()
		{
			txtPageTitle.Text = _EditProfile.HtmlInfo.PageTitle;
			txtImagePageTitle.Text = _EditProfile.HtmlInfo.BigPageText;
			txtThumbnailCaption.Text = _EditProfile.HtmlInfo.ThumbText;
			txtAltText.Text = _EditProfile.HtmlInfo.AltText;
			txtRows.Text = _EditProfile.HtmlInfo.Rows.ToString();
			txtColumns.Text = _EditProfile.HtmlInfo.Columns.ToString();
			txtCellSpacing.Text = _EditProfile.HtmlInfo.CellSpacing.ToString();
			txtCellPadding.Text = _EditProfile.HtmlInfo.CellPadding.ToString();
			txtFirstLink.Text = _EditProfile.HtmlInfo.FirstLink;
			txtPreviousLink.Text = _EditProfile.HtmlInfo.PreviousLink;
			txtIndexLink.Text = _EditProfile.HtmlInfo.IndexLink;
			txtNextLink.Text = _EditProfile.HtmlInfo.NextLink;
			txtLastLink.Text = _EditProfile.HtmlInfo.LastLink;

			// Hover effects are offered only for the Crop resize type. Otherwise the combo is
			// locked at index 0, "None", and because UpdateProfile saves SelectedIndex, pressing
			// OK stores filter 0. The enum's numeric value is used directly as the index, so it
			// must fall in 0 to 2 to match the three items.
			if (_EditProfile.ResizeType == ResizeType.Crop)
			{
				EffectsCombo.Enabled = true;
				EffectsCombo.SelectedIndex = (int)_EditProfile.HtmlInfo.CssFilterType;
			}
			else
			{
				EffectsCombo.Enabled = false;
				EffectsCombo.SelectedIndex = 0;
			}
			// The swatch panel shows the colour now held by the dialog.
			BackColour.Color = _EditProfile.HtmlInfo.BackgroundColour;
			pnlBackColour.BackColor = BackColour.Color;
			string bkgrdImage = _EditProfile.HtmlInfo.BackgroundImageFilename;
			// _BackgroundImage keeps the stored form of the name, while bkgrdImage becomes the
			// path actually opened.
			if (bkgrdImage != null && bkgrdImage != string.Empty)
			{
				_BackgroundImage = _EditProfile.HtmlInfo.BackgroundImageFilename;
				// A name containing neither a backslash nor a colon counts as bare. For example,
				// "tile.jpg" becomes TEMPLATE_DIRECTORY + "\tile.jpg", while "C:\pics\tile.jpg" is
				// left as is.
				if (bkgrdImage.IndexOf(@"\") <= -1 && bkgrdImage.IndexOf(":") <= -1)
				{
					// There's no path information in the filename, the image is probably in the templates directory
					bkgrdImage = HtmlGenerator.TEMPLATE_DIRECTORY + @"\" + bkgrdImage;
				}
				// The file dialog will open on this file if the user picks again.
				BackgroundImageDialog.FileName = bkgrdImage;
				// Any failure to open or decode leaves the preview empty without a message.
				// _BackgroundImage still holds the name, so OK saves it unchanged.
				try
				{
					// The picture gets a copy, since an image read from a stream needs it open
					using (System.IO.FileStream stream = new System.IO.FileStream(bkgrdImage, System.IO.FileMode.Open, System.IO.FileAccess.Read))
					using (Image bkgrdPic = Image.FromStream(stream))
					{
						picBackground.Image = new Bitmap(bkgrdPic);
					}
				}
				catch 
				{
					picBackground.Image = null;
				}
			}
		}

		/// <summary>
		/// ORs each flag into Regular. For example, Bold and Underline both true give Bold |
		/// Underline. The size is read as points, to match the SizeInPoints written back by
		/// UpdateProfileWithFonts.
		/// </summary>
		private Font BuildFontFromFontInfo(FontInfo info)
		{
			FontStyle style = FontStyle.Regular;
			if (info.Bold)
			{
				style |= FontStyle.Bold;
			}
			if (info.Italic)
			{
				style |= FontStyle.Italic;
			}
			if (info.Underline)
			{
				style |= FontStyle.Underline;
			}

			return new Font(info.Family, info.PointSize, style, GraphicsUnit.Point);
		}

		/// <summary>
		/// Order matters. The first call sets BackColour and the second seeds the font and colour
		/// dialogs, and UpdateRichTextBoxes reads both. Calling it earlier would preview the
		/// designer defaults.
		/// </summary>
		private void frmTemplate_Load(object sender, System.EventArgs e)
		{
			PopulateOtherFieldsFromProfile();
			SetFontDialogsFromProfile();
			UpdateRichTextBoxes();
		}

		/// <summary>
		/// Each preview takes its font from its font dialog, its text colour from its colour
		/// dialog, and its back colour from BackColour, so text is seen against the page
		/// background. Every font or colour change calls this to refresh all four previews.
		/// </summary>
		private void UpdateRichTextBoxes()
		{
			TitleRichText.Font = TitleFontDialog.Font;
			TitleRichText.ForeColor = TitleColour.Color;
			TitleRichText.BackColor = BackColour.Color;
			BodyRichText.Font = BodyFontDialog.Font;
			BodyRichText.ForeColor = BodyColour.Color;
			BodyRichText.BackColor = BackColour.Color;
			CellRichText.Font = CellFontDialog.Font;
			CellRichText.ForeColor = CellColour.Color;
			CellRichText.BackColor = BackColour.Color;
			LinkRichText.Font = LinkFontDialog.Font;
			LinkRichText.ForeColor = LinkColour.Color;
			LinkRichText.BackColor = BackColour.Color;
		}

		/// <summary>
		/// Same pattern as the font buttons; the ColorDialog keeps the chosen colour until OK.
		/// </summary>
		private void TitleColourButton_Click(object sender, System.EventArgs e)
		{
			if (TitleColour.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		private void BodyColourButton_Click(object sender, System.EventArgs e)
		{
			if (BodyColour.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		private void CellColourButton_Click(object sender, System.EventArgs e)
		{
			if (CellColour.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		private void LinkColourButton_Click(object sender, System.EventArgs e)
		{
			if (LinkColour.ShowDialog(this) == DialogResult.OK)
			{
				UpdateRichTextBoxes();
			}
		}

		/// <summary>
		/// Only the back colour changed, so only the BackColor of the swatch and the four previews
		/// is refreshed rather than calling UpdateRichTextBoxes.
		/// </summary>
		private void cmdBackgroundColour_Click(object sender, System.EventArgs e)
		{
			if (BackColour.ShowDialog(this) == DialogResult.OK)
			{
				pnlBackColour.BackColor = BackColour.Color;
				// Update the text box's colours too
				TitleRichText.BackColor = BackColour.Color;
				BodyRichText.BackColor = BackColour.Color;
				CellRichText.BackColor = BackColour.Color;
				LinkRichText.BackColor = BackColour.Color;
			}
		}

		private void cmdImage_Click(object sender, System.EventArgs e)
		{
			// Saved so that a failed load puts the dialog's FileName back.
			string oldFilename = BackgroundImageDialog.FileName;
			if (BackgroundImageDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					// FileInfo splits the chosen path into the folder used for the comparison
					// below and the bare name.
					System.IO.FileInfo info = new System.IO.FileInfo(BackgroundImageDialog.FileName);
					// The picture gets a copy, since an image read from a stream needs it open
					using (System.IO.FileStream stream = new System.IO.FileStream(BackgroundImageDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
					using (Image bkgrdPic = Image.FromStream(stream))
					{
						picBackground.Image = new Bitmap(bkgrdPic);
					}
					// If the file is in the templates directory, dispose of the path information,
					// otherwise, keep the full pathname of the background image
					if (info.DirectoryName == HtmlGenerator.TEMPLATE_DIRECTORY)
					{
						// The comparison is exact string equality. If TEMPLATE_DIRECTORY is the
						// file's folder, only a name like "tile.jpg" is kept, and
						// PopulateOtherFieldsFromProfile later resolves it back into that folder.
						// _BackgroundImage is assigned only after the image loads, so a failed
						// load keeps the previous value.
						_BackgroundImage = info.Name;
					}
					else
					{
						_BackgroundImage = info.FullName;
					}
				}
				catch (Exception ex)
				{
					Functions.ErrorBox("I could not load the image you specified", ex.Message);
					BackgroundImageDialog.FileName = oldFilename;
				}
				// Runs after both success and the catch, restoring the cursor either way.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// _BackgroundImage may be null, empty, bare or full, and it is stored exactly as held.
		/// </summary>
		private void UpdateProfileWithBackground()
		{
			_EditProfile.HtmlInfo.BackgroundColour = BackColour.Color;
			_EditProfile.HtmlInfo.BackgroundImageFilename = _BackgroundImage;
		}

		private void cmdClearImage_Click(object sender, System.EventArgs e)
		{
			// Empty rather than null; PopulateOtherFieldsFromProfile treats both as no image.
			BackgroundImageDialog.FileName = string.Empty;
			_BackgroundImage = string.Empty;
			picBackground.Image = null;
		}

		/// <summary>
		/// Copies every tab back into the profile. UpdateProfileWithOthers calls int.Parse on the
		/// four numeric boxes, which throws on text that is not a number, so this relies on their
		/// Validating handlers having accepted them.
		/// </summary>
		private void UpdateProfile()
		{
			UpdateProfileWithFonts();
			UpdateProfileWithOthers();
			UpdateProfileWithBackground();
			// The combo index becomes the enum value: 0 None, 1 Blur, 2 Opacity. It is 0 whenever
			// the combo was locked.
			_EditProfile.HtmlInfo.CssFilterType = (CssFilterType)this.EffectsCombo.SelectedIndex;
		}

		/// <summary>
		/// Trim strips surrounding spaces before saving or parsing, so " 4 " is stored as 4.
		/// </summary>
		private void UpdateProfileWithOthers()
		{
			_EditProfile.HtmlInfo.PageTitle = txtPageTitle.Text.Trim();
			_EditProfile.HtmlInfo.BigPageText = txtImagePageTitle.Text.Trim();
			_EditProfile.HtmlInfo.ThumbText = txtThumbnailCaption.Text.Trim();
			_EditProfile.HtmlInfo.AltText = txtAltText.Text.Trim();
			_EditProfile.HtmlInfo.Rows = int.Parse(txtRows.Text.Trim());
			_EditProfile.HtmlInfo.Columns = int.Parse(txtColumns.Text.Trim());
			_EditProfile.HtmlInfo.CellSpacing = int.Parse(txtCellSpacing.Text.Trim());
			_EditProfile.HtmlInfo.CellPadding = int.Parse(txtCellPadding.Text.Trim());
			_EditProfile.HtmlInfo.FirstLink = txtFirstLink.Text.Trim();
			_EditProfile.HtmlInfo.PreviousLink = txtPreviousLink.Text.Trim();
			_EditProfile.HtmlInfo.IndexLink = txtIndexLink.Text.Trim();
			_EditProfile.HtmlInfo.NextLink = txtNextLink.Text.Trim();
			_EditProfile.HtmlInfo.LastLink = txtLastLink.Text.Trim();
		}

		/// <summary>
		/// Rebuilds each FontInfo from the dialog's Font: family name, size in points, the bold,
		/// italic and underline flags, and the colour from the matching ColorDialog. This reverses
		/// BuildFontFromFontInfo.
		/// </summary>
		private void UpdateProfileWithFonts()
		{
			FontInfo info;
			System.Windows.Forms.FontDialog fontDialog;
			System.Windows.Forms.ColorDialog colourDialog;
			fontDialog = TitleFontDialog;
			colourDialog = TitleColour;

			info = new FontInfo(fontDialog.Font.FontFamily.Name, fontDialog.Font.SizeInPoints, fontDialog.Font.Bold, fontDialog.Font.Italic, fontDialog.Font.Underline, colourDialog.Color);
			_EditProfile.HtmlInfo.TitleFont = info;

			fontDialog = BodyFontDialog;
			colourDialog = BodyColour;
			info = new FontInfo(fontDialog.Font.FontFamily.Name, fontDialog.Font.SizeInPoints, fontDialog.Font.Bold, fontDialog.Font.Italic, fontDialog.Font.Underline, colourDialog.Color);
			_EditProfile.HtmlInfo.BodyFont = info;

			fontDialog = CellFontDialog;
			colourDialog = CellColour;
			info = new FontInfo(fontDialog.Font.FontFamily.Name, fontDialog.Font.SizeInPoints, fontDialog.Font.Bold, fontDialog.Font.Italic, fontDialog.Font.Underline, colourDialog.Color);
			_EditProfile.HtmlInfo.CellFont = info;

			fontDialog = LinkFontDialog;
			colourDialog = LinkColour;
			info = new FontInfo(fontDialog.Font.FontFamily.Name, fontDialog.Font.SizeInPoints, fontDialog.Font.Bold, fontDialog.Font.Italic, fontDialog.Font.Underline, colourDialog.Color);
			_EditProfile.HtmlInfo.LinkFont = info;
		}

		/// <summary>
		/// The profile is written before closing.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			UpdateProfile();
			this.Close();
		}

		/// <summary>
		/// Rows and columns use IsNumericNotZero, while padding and spacing use IsNumeric. Setting
		/// Cancel keeps focus in the box until it passes, and an empty error string removes the
		/// ErrorProvider icon.
		/// </summary>
		private void txtColumns_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Functions.IsNumericNotZero(txtColumns.Text))
			{
				errProv.SetError(txtColumns, "Not a valid number of columns");
				e.Cancel = true;
			}
			else
			{
				errProv.SetError(txtColumns, string.Empty);
			}
		}

		/// <summary>
		/// Same rule as columns, applied to rows.
		/// </summary>
		private void txtRows_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Functions.IsNumericNotZero(txtRows.Text))
			{
				errProv.SetError(txtRows, "Not a valid number of rows");
				e.Cancel = true;
			}
			else
			{
				errProv.SetError(txtRows, string.Empty);
			}
		}

		/// <summary>
		/// Checked with IsNumeric rather than IsNumericNotZero, unlike rows and columns.
		/// </summary>
		private void txtCellPadding_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Functions.IsNumeric(txtCellPadding.Text))
			{
				errProv.SetError(txtCellPadding, "Not a valid cell padding");
				e.Cancel = true;
			}
			else
			{
				errProv.SetError(txtCellPadding, string.Empty);
			}
		}

		/// <summary>
		/// Same rule as cell padding.
		/// </summary>
		private void txtCellSpacing_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Functions.IsNumeric(txtCellSpacing.Text))
			{
				errProv.SetError(txtCellSpacing, "Not a valid cell spacing");
				e.Cancel = true;
			}
			else
			{
				errProv.SetError(txtCellSpacing, string.Empty);
			}
		}

	}
}
