/*
 * A settings panel for a text-compositing plugin that moves its settings to and from an Engine
 * through parameter slots 0 to 14: font name, size and style, two alpha/red/green/blue colours,
 * effect index, text, and X and Y. The Load handler fills the dialogs and controls from those
 * slots, and UpdateParameters writes them back in the same order. Preview stores the parameters,
 * then shows what Engine.Render returns for a fresh copy of the starting picture. While auto
 * preview is ticked, a 2-second timer repeats the preview, and the tick is saved in the per-user
 * registry.
 */
namespace md2Plugin_TextComposite {
    using System;
    using System.Globalization;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Config : System.Windows.Forms.UserControl {
        /// <summary>
        /// A missing value makes GetValue return null, so ToString throws. That, an unparseable
        /// value or a registry failure all count as off.
        /// </summary>
        static internal bool GetAutoPreviewSetting() {
            try {
                return bool.Parse(Application.UserAppDataRegistry.GetValue("AutoPreview").ToString());
            } catch (Exception) { return false; }
        }
        /// <summary>
        /// Saved as the text of the bool, which bool.Parse reads back. On failure the setting is
        /// just not kept.
        /// </summary>
        static internal void SaveAutoPreviewSetting(bool value) {
            try {
                Application.UserAppDataRegistry.SetValue("AutoPreview", value.ToString());
            } catch (Exception) { }
        }
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.FontDialog fntPicker;
        private System.Windows.Forms.GroupBox grpPlugin;
        private System.Windows.Forms.Button cmdPickFont;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblFontLbl;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.ColorDialog clrText;
        private System.Windows.Forms.ColorDialog clrBack;
        private System.Windows.Forms.Button cmdTextColour;
        private System.Windows.Forms.Button cmdBackColour;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.TrackBar tbAlphaText;
        private System.Windows.Forms.TrackBar tbAlphaBack;
        /// <summary>
        /// Filled only by the Load handler. UpdateParameters reads the colour dialogs and track
        /// bars instead.
        /// </summary>
        private System.Drawing.Color newTextColour;
        private System.Drawing.Color newBackColour;
        /// <summary>
        /// The untouched starting preview picture. Every preview renders a new clone of it, so
        /// effects never stack.
        /// </summary>
        private Bitmap InitialImage = null;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.ComboBox cboEffectStyle;
        private System.Windows.Forms.Label lblEfxStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label x;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ErrorProvider errorProvider;
        Engine myEngine = null;
        private System.Windows.Forms.Timer tmrPreview;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.ToolTip toolTip1;

        public Config(Engine engine) {

            // Must run first, because it creates picPreview and loads the image that is cloned
            // below.
            InitializeComponent();
            // Store the engine
            myEngine = engine;
            // Copy the original bitmap, incase user wants to preview
            InitialImage = (System.Drawing.Bitmap)picPreview.Image.Clone();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (InitialImage != null) {
                    InitialImage.Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Config));
            this.fntPicker = new System.Windows.Forms.FontDialog();
            this.grpPlugin = new System.Windows.Forms.GroupBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.x = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEfxStyle = new System.Windows.Forms.Label();
            this.cboEffectStyle = new System.Windows.Forms.ComboBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.tbAlphaBack = new System.Windows.Forms.TrackBar();
            this.tbAlphaText = new System.Windows.Forms.TrackBar();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.cmdBackColour = new System.Windows.Forms.Button();
            this.cmdTextColour = new System.Windows.Forms.Button();
            this.lblFontLbl = new System.Windows.Forms.Label();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.cmdPickFont = new System.Windows.Forms.Button();
            this.clrText = new System.Windows.Forms.ColorDialog();
            this.clrBack = new System.Windows.Forms.ColorDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmrPreview = new System.Windows.Forms.Timer(this.components);
            this.grpPlugin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaText)).BeginInit();
            this.SuspendLayout();
            // 
            // fntPicker
            // 
            this.fntPicker.AllowScriptChange = false;
            this.fntPicker.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // grpPlugin
            // 
            this.grpPlugin.Controls.Add(this.chkAuto);
            this.grpPlugin.Controls.Add(this.label2);
            this.grpPlugin.Controls.Add(this.x);
            this.grpPlugin.Controls.Add(this.txtY);
            this.grpPlugin.Controls.Add(this.txtX);
            this.grpPlugin.Controls.Add(this.label1);
            this.grpPlugin.Controls.Add(this.lblEfxStyle);
            this.grpPlugin.Controls.Add(this.cboEffectStyle);
            this.grpPlugin.Controls.Add(this.cmdRefresh);
            this.grpPlugin.Controls.Add(this.tbAlphaBack);
            this.grpPlugin.Controls.Add(this.tbAlphaText);
            this.grpPlugin.Controls.Add(this.picPreview);
            this.grpPlugin.Controls.Add(this.cmdBackColour);
            this.grpPlugin.Controls.Add(this.cmdTextColour);
            this.grpPlugin.Controls.Add(this.lblFontLbl);
            this.grpPlugin.Controls.Add(this.lblFont);
            this.grpPlugin.Controls.Add(this.lblText);
            this.grpPlugin.Controls.Add(this.txtText);
            this.grpPlugin.Controls.Add(this.cmdPickFont);
            this.grpPlugin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPlugin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPlugin.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlugin.Location = new System.Drawing.Point(0, 0);
            this.grpPlugin.Name = "grpPlugin";
            this.grpPlugin.Size = new System.Drawing.Size(376, 352);
            this.grpPlugin.TabIndex = 0;
            this.grpPlugin.TabStop = false;
            // 
            // chkAuto
            // 
            this.chkAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAuto.Location = new System.Drawing.Point(24, 296);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(88, 24);
            this.chkAuto.TabIndex = 18;
            this.chkAuto.Text = "A&uto Preview";
            this.chkAuto.CheckedChanged += new System.EventHandler(
                delegate(object sender, System.EventArgs e) {
                    try {
                        if (chkAuto.Checked)
                            cmdRefresh_Click(null, null);
                    } catch (Exception) { }
                    tmrPreview.Enabled = chkAuto.Checked;
                    SaveAutoPreviewSetting(chkAuto.Checked);
                });
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(240, 324);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "px across / down";
            // 
            // x
            // 
            this.x.Location = new System.Drawing.Point(152, 324);
            this.x.Name = "x";
            this.x.Size = new System.Drawing.Size(8, 23);
            this.x.TabIndex = 16;
            this.x.Text = "x";
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(168, 325);
            this.txtY.MaxLength = 5;
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(64, 20);
            this.txtY.TabIndex = 9;
            this.txtY.Text = "";
            this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtY, "Distance from top");
            this.txtY.Validating += new System.ComponentModel.CancelEventHandler(
                delegate(object sender, CancelEventArgs e) {
                    if (!IsValidCoordinate(this.txtY.Text)) {
                        this.errorProvider.SetError(this.txtY, "Not a valid co-ordinate");
                    } else {
                        this.errorProvider.SetError(this.txtY, String.Empty);
                    }
                });
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(80, 325);
            this.txtX.MaxLength = 5;
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(64, 20);
            this.txtX.TabIndex = 8;
            this.txtX.Text = "";
            this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtX, "Distance from left");
            this.txtX.Validating +=  new System.ComponentModel.CancelEventHandler(
                delegate(object sender, CancelEventArgs e) {
                    if (!IsValidCoordinate(this.txtX.Text)) {
                        this.errorProvider.SetError(this.txtX, "Not a valid co-ordinate");
                    } else {
                        this.errorProvider.SetError(this.txtX, String.Empty);
                    }
                });
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 327);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Location:";
            // 
            // lblEfxStyle
            // 
            this.lblEfxStyle.Location = new System.Drawing.Point(8, 124);
            this.lblEfxStyle.Name = "lblEfxStyle";
            this.lblEfxStyle.Size = new System.Drawing.Size(88, 16);
            this.lblEfxStyle.TabIndex = 12;
            this.lblEfxStyle.Text = "Effect Style:";
            // 
            // cboEffectStyle
            // 
            this.cboEffectStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEffectStyle.Items.AddRange(new object[] {
                                                                "Drop Shadow",
                                                                "Chizel",
                                                                "Emboss"});
            this.cboEffectStyle.Location = new System.Drawing.Point(128, 120);
            this.cboEffectStyle.Name = "cboEffectStyle";
            this.cboEffectStyle.Size = new System.Drawing.Size(144, 24);
            this.cboEffectStyle.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cboEffectStyle, "Effect style selection");
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRefresh.Location = new System.Drawing.Point(24, 272);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(80, 24);
            this.cmdRefresh.TabIndex = 7;
            this.cmdRefresh.Text = "&Preview";
            this.toolTip1.SetToolTip(this.cmdRefresh, "Update preview picture");
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // tbAlphaBack
            // 
            this.tbAlphaBack.AutoSize = false;
            this.tbAlphaBack.Location = new System.Drawing.Point(24, 240);
            this.tbAlphaBack.Maximum = 255;
            this.tbAlphaBack.Name = "tbAlphaBack";
            this.tbAlphaBack.Size = new System.Drawing.Size(80, 24);
            this.tbAlphaBack.TabIndex = 6;
            this.tbAlphaBack.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbAlphaBack, "Alpha channel adjustment");
            this.tbAlphaBack.Value = 128;
            // 
            // tbAlphaText
            // 
            this.tbAlphaText.AutoSize = false;
            this.tbAlphaText.Location = new System.Drawing.Point(24, 184);
            this.tbAlphaText.Maximum = 255;
            this.tbAlphaText.Name = "tbAlphaText";
            this.tbAlphaText.Size = new System.Drawing.Size(80, 24);
            this.tbAlphaText.TabIndex = 4;
            this.tbAlphaText.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbAlphaText, "Alpha channel adjustment");
            this.tbAlphaText.Value = 255;
            // 
            // picPreview
            // 
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picPreview.Image = ((System.Drawing.Image)(resources.GetObject("picPreview.Image")));
            this.picPreview.Location = new System.Drawing.Point(128, 160);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(184, 138);
            this.picPreview.TabIndex = 7;
            this.picPreview.TabStop = false;
            this.toolTip1.SetToolTip(this.picPreview, "Preview picture. Click 'Preview' to update");
            // 
            // cmdBackColour
            // 
            this.cmdBackColour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdBackColour.Location = new System.Drawing.Point(24, 216);
            this.cmdBackColour.Name = "cmdBackColour";
            this.cmdBackColour.Size = new System.Drawing.Size(80, 23);
            this.cmdBackColour.TabIndex = 5;
            this.cmdBackColour.Text = "C&olour 2";
            this.toolTip1.SetToolTip(this.cmdBackColour, "Set shadow / back colour");
            this.cmdBackColour.Click += new System.EventHandler(
                delegate(object sender, EventArgs e) {
                    this.clrBack.ShowDialog();
                });
            // 
            // cmdTextColour
            // 
            this.cmdTextColour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdTextColour.Location = new System.Drawing.Point(24, 160);
            this.cmdTextColour.Name = "cmdTextColour";
            this.cmdTextColour.Size = new System.Drawing.Size(80, 23);
            this.cmdTextColour.TabIndex = 3;
            this.cmdTextColour.Text = "&Colour 1";
            this.toolTip1.SetToolTip(this.cmdTextColour, "Set highlight colour");
            this.cmdTextColour.Click += new System.EventHandler(
                delegate(object sender, EventArgs e) {
                    this.clrText.ShowDialog();
                });
            // 
            // lblFontLbl
            // 
            this.lblFontLbl.Location = new System.Drawing.Point(8, 88);
            this.lblFontLbl.Name = "lblFontLbl";
            this.lblFontLbl.Size = new System.Drawing.Size(40, 23);
            this.lblFontLbl.TabIndex = 4;
            this.lblFontLbl.Text = "Font:";
            // 
            // lblFont
            // 
            this.lblFont.Location = new System.Drawing.Point(48, 88);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(184, 23);
            this.lblFont.TabIndex = 3;
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(8, 24);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(40, 23);
            this.lblText.TabIndex = 2;
            this.lblText.Text = "Text:";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(48, 24);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(264, 56);
            this.txtText.TabIndex = 0;
            this.txtText.Text = "";
            this.toolTip1.SetToolTip(this.txtText, "Enter text here");
            // 
            // cmdPickFont
            // 
            this.cmdPickFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdPickFont.Location = new System.Drawing.Point(232, 88);
            this.cmdPickFont.Name = "cmdPickFont";
            this.cmdPickFont.Size = new System.Drawing.Size(80, 23);
            this.cmdPickFont.TabIndex = 1;
            this.cmdPickFont.Text = "Set &Font";
            this.toolTip1.SetToolTip(this.cmdPickFont, "Select a new font");
            this.cmdPickFont.Click += new System.EventHandler(
                delegate(object sender, EventArgs e) {
                    Font fnt = (Font)fntPicker.Font.Clone();
                    if (fntPicker.ShowDialog(this) == DialogResult.OK) {
                        if (fntPicker.Font.Bold && fntPicker.Font.Italic) {
                            MessageBox.Show("Bold Italic font style is not currently supported", "Not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            fntPicker.Font = fnt;
                        } else {
                            this.lblFont.Text = fntPicker.Font.Name + ", Size " + fntPicker.Font.Size + ", " + fntPicker.Font.Style;
                        }
                    }
                });
            // 
            // clrText
            // 
            this.clrText.AnyColor = true;
            this.clrText.Color = System.Drawing.Color.WhiteSmoke;
            this.clrText.FullOpen = true;
            // 
            // clrBack
            // 
            this.clrBack.AnyColor = true;
            this.clrBack.FullOpen = true;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkRate = 100;
            this.errorProvider.ContainerControl = this;
            // 
            // tmrPreview
            // 
            this.tmrPreview.Interval = 2000;
            this.tmrPreview.Tick += new System.EventHandler(
                delegate(object sender, EventArgs e) {
                    try {
                        cmdRefresh_Click(null, null);
                    } catch (Exception) {
                        Cursor.Current = Cursors.Default;
                    }
                });
            // 
            // Config
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.grpPlugin);
            this.Name = "Config";
            this.Size = new System.Drawing.Size(376, 352);
            this.Load += new System.EventHandler(
                delegate(object sender, EventArgs e) {
                    this.grpPlugin.Text = myEngine.GetVersion()[2] + " " +
                        this.myEngine.GetVersion()[0];

                    // Deserialise font first
                    FontStyle fs;
                    switch (myEngine.GetParameters()[2].ToString()) {
                        case "Bold":
                            fs = FontStyle.Bold;
                            break;
                        case "Italic":
                            fs = FontStyle.Italic;
                            break;
                        case "Regular":
                            fs = FontStyle.Regular;
                            break;
                        case "Strikeout":
                            fs = FontStyle.Strikeout;
                            break;
                        case "Underline":
                            fs = FontStyle.Underline;
                            break;
                        default:
                            fs = FontStyle.Regular;
                            break;
                    }
                    this.fntPicker.Font = new Font(myEngine.GetParameters()[0].ToString(),
                                                  float.Parse(myEngine.GetParameters()[1].ToString()),
                                                  fs);
                    this.lblFont.Text = fntPicker.Font.Name + ", Size " + fntPicker.Font.Size + ", " + fntPicker.Font.Style;
                    newTextColour = Color.FromArgb(
                        int.Parse(myEngine.GetParameters()[3].ToString()),
                        int.Parse(myEngine.GetParameters()[4].ToString()),
                        int.Parse(myEngine.GetParameters()[5].ToString()),
                        int.Parse(myEngine.GetParameters()[6].ToString()));
                    newBackColour = Color.FromArgb(
                        int.Parse(myEngine.GetParameters()[7].ToString()),
                        int.Parse(myEngine.GetParameters()[8].ToString()),
                        int.Parse(myEngine.GetParameters()[9].ToString()),
                        int.Parse(myEngine.GetParameters()[10].ToString()));
                    clrText.Color = newTextColour;
                    clrBack.Color = newBackColour;
                    tbAlphaText.Value = newTextColour.A;
                    tbAlphaBack.Value = newBackColour.A;
                    cboEffectStyle.SelectedIndex = int.Parse(myEngine.GetParameters()[11].ToString());
                    txtText.Text = myEngine.GetParameters()[12].ToString();
                    txtX.Text = myEngine.GetParameters()[13].ToString();
                    txtY.Text = myEngine.GetParameters()[14].ToString();
                    chkAuto.Checked = GetAutoPreviewSetting();
                });
            this.grpPlugin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaText)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    
        /// <summary>
        /// Updates new font, textcolour and background colour
        /// </summary>
        public void UpdateParameters() {

            // Store font
            myEngine.SetParameter(fntPicker.Font.Name, 0);
            myEngine.SetParameter(fntPicker.Font.SizeInPoints.ToString(), 1);
            // Only a single style matches a case. Bold with Underline, for example, falls to the
            // default and is stored as "Regular".
            switch (fntPicker.Font.Style) {
                case FontStyle.Bold:
                    myEngine.SetParameter("Bold", 2);
                    break;
                case FontStyle.Italic:
                    myEngine.SetParameter("Italic", 2);
                    break;
                case FontStyle.Regular:
                    myEngine.SetParameter("Regular", 2);
                    break;
                case FontStyle.Strikeout:
                    myEngine.SetParameter("Strikeout", 2);
                    break;
                case FontStyle.Underline:
                    myEngine.SetParameter("Underline", 2);
                    break;
                default:
                    myEngine.SetParameter("Regular", 2);
                    break;
            }
            // Store colour / alpha 1
            myEngine.SetParameter(tbAlphaText.Value, 3);
            // The alpha comes from the track bar, not the dialog colour. The Load handler rebuilds
            // slots 3 to 6 in the order A, R, G, B.
            myEngine.SetParameter(clrText.Color.R, 4);
            myEngine.SetParameter(clrText.Color.G, 5);
            myEngine.SetParameter(clrText.Color.B, 6);
            // Store colour / alpha 2
            myEngine.SetParameter(tbAlphaBack.Value, 7);
            myEngine.SetParameter(clrBack.Color.R, 8);
            myEngine.SetParameter(clrBack.Color.G, 9);
            myEngine.SetParameter(clrBack.Color.B, 10);
            // This is -1 when nothing is selected.
            myEngine.SetParameter(cboEffectStyle.SelectedIndex.ToString(), 11);
            myEngine.SetParameter(txtText.Text, 12);
            // Parsed as IsValidCoordinate reads it, then truncated to the whole pixels the Engine reads,
            // so "12.5" is stored as 12. Empty text, which IsValidCoordinate rejects, still throws here
            // after the earlier slots are stored.
            myEngine.SetParameter((int)Double.Parse(this.txtX.Text, NumberStyles.Number, CultureInfo.InvariantCulture), 13);
            myEngine.SetParameter((int)Double.Parse(this.txtY.Text, NumberStyles.Number, CultureInfo.InvariantCulture), 14);
        }

        /// <summary>
        /// Called by the button, and with null arguments by the timer and the auto-preview
        /// checkbox. A parse failure in UpdateParameters escapes before the cursor is reset. Only
        /// the timer's catch restores the cursor.
        /// </summary>
        private void cmdRefresh_Click(object sender, System.EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            // Get new parameters
            UpdateParameters();
            // Send the preview image for rendering; the picture it replaces is used nowhere else
            Image old = this.picPreview.Image;
            // Render gets a clone, so InitialImage stays intact for later previews.
            this.picPreview.Image = myEngine.Render(
                (Bitmap)InitialImage.Clone(),
                null);
            // Disposed only after the PictureBox holds the new image, so it never shows a disposed
            // one.
            old.Dispose();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Invariant culture with NumberStyles.Number accepts a sign, a point, thousands commas and
        /// spaces. So "1,234" passes, while "1e3" and empty text fail. The Validating handlers only
        /// set an error icon and never cancel the focus change.
        /// </summary>
        private bool IsValidCoordinate(String strValue) {
            Double result;
            return Double.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
        }

    }
}
