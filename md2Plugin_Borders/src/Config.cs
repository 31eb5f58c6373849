/*
 * Provides the settings panel for the border plugin. On load it reads the engine's parameter list,
 * indices 0 to 14, into colour dialogs, alpha trackbars and numeric boxes, and UpdateParameters
 * writes them back by the same indices. A preview goes through Render, which pushes the current
 * settings into the engine and shows the engine's output for a copy of a fixed sample picture. A
 * timer can repeat the preview every 1.5 seconds, and whether it is on is stored per user in the
 * registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace md2Plugin_Borders
{
    public class Config : System.Windows.Forms.UserControl
    {
		#region Class Declarations
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpPlugin;
        /// <summary>
        /// These three colours are only used while loading, to seed the dialogs and the alpha
        /// trackbars.
        /// </summary>
        private System.Drawing.Color backColor;
        private System.Drawing.Color borderColor;
        private System.Drawing.Color shadowColor;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.ErrorProvider ErrProvider;
        /// <summary>
        /// Runs while chkAuto is checked. Each tick renders, and a failed render is swallowed.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.TrackBar tbAlphaBorder;
        private System.Windows.Forms.TrackBar tbAlphaShadow;
        private System.Windows.Forms.Button cmdShadowColour;
        private System.Windows.Forms.Button cmdBorderColour;
        private System.Windows.Forms.ColorDialog colorDialogBorder;
        private System.Windows.Forms.ColorDialog colorDialogShadow;
        private System.Windows.Forms.TrackBar tbAlphaBack;
        private System.Windows.Forms.Button cmdBackgroundColour;
        private System.Windows.Forms.ColorDialog colorDialogBackground;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblBorderSize;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.Label lblBlur;
        private System.Windows.Forms.PictureBox picBox;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.NumericUpDown udBorderSize;
        private System.Windows.Forms.NumericUpDown udOffset;
        private System.Windows.Forms.NumericUpDown udBlur;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Untouched sample picture owned by this control. Every preview starts from a clone of it.
        /// </summary>
        private Bitmap mBitmap = null;
        /// <summary>
        /// The engine whose parameter list this panel reads on load and overwrites on each render.
        /// </summary>
        private Engine _tnEngine = null;
		#endregion

        /// <summary>
        /// InitializeComponent must run first, because the clone below needs picPreview's resource
        /// image. The engine is stored before Load fires, which reads it.
        /// </summary>
        public Config(Engine engine)
        {
            InitializeComponent();
            this._tnEngine = engine;
            mBitmap = (Bitmap)picPreview.Image.Clone();
        }

		#region Class methods
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                // mBitmap is not in components, so it is disposed separately.
                if (mBitmap != null)
                {
                    mBitmap.Dispose();
                }
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        // This method is called every time the user opens the plugin parameters window
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Config));
            this.grpPlugin = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.udBlur = new System.Windows.Forms.NumericUpDown();
            this.udOffset = new System.Windows.Forms.NumericUpDown();
            this.udBorderSize = new System.Windows.Forms.NumericUpDown();
            this.lblBorderSize = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblBlur = new System.Windows.Forms.Label();
            this.tbAlphaBack = new System.Windows.Forms.TrackBar();
            this.cmdBackgroundColour = new System.Windows.Forms.Button();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.tbAlphaShadow = new System.Windows.Forms.TrackBar();
            this.tbAlphaBorder = new System.Windows.Forms.TrackBar();
            this.cmdShadowColour = new System.Windows.Forms.Button();
            this.cmdBorderColour = new System.Windows.Forms.Button();
            this.colorDialogBorder = new System.Windows.Forms.ColorDialog();
            this.colorDialogShadow = new System.Windows.Forms.ColorDialog();
            this.ErrProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.colorDialogBackground = new System.Windows.Forms.ColorDialog();
            this.grpPlugin.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaShadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBorder)).BeginInit();
            
            ((System.ComponentModel.ISupportInitialize)(this.udBorderSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBlur)).BeginInit();
            this.SuspendLayout();
            // 
            // grpPlugin
            // 
            this.grpPlugin.Controls.Add(this.picPreview);
            this.grpPlugin.Controls.Add(this.picBox);
            this.grpPlugin.Controls.Add(this.groupBox1);
            this.grpPlugin.Controls.Add(this.tbAlphaBack);
            this.grpPlugin.Controls.Add(this.cmdBackgroundColour);
            this.grpPlugin.Controls.Add(this.chkAuto);
            this.grpPlugin.Controls.Add(this.cmdRefresh);
            this.grpPlugin.Controls.Add(this.tbAlphaShadow);
            this.grpPlugin.Controls.Add(this.tbAlphaBorder);
            this.grpPlugin.Controls.Add(this.cmdShadowColour);
            this.grpPlugin.Controls.Add(this.cmdBorderColour);
            this.grpPlugin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPlugin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPlugin.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlugin.Location = new System.Drawing.Point(0, 0);
            this.grpPlugin.Name = "grpPlugin";
            this.grpPlugin.Size = new System.Drawing.Size(376, 352);
            this.grpPlugin.TabIndex = 0;
            this.grpPlugin.TabStop = false;
            // 
            // picPreview
            // 
            this.picPreview.Image = ((System.Drawing.Image)(resources.GetObject("picPreview.Image")));
            this.picPreview.Location = new System.Drawing.Point(144, 32);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(176, 128);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPreview.TabIndex = 29;
            this.picPreview.TabStop = false;
            this.toolTip1.SetToolTip(this.picPreview, "Preview picture. Click \'Preview\' to update");
            // 
            // picBox
            // 
            this.picBox.BackColor = System.Drawing.Color.White;
            this.picBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picBox.Location = new System.Drawing.Point(136, 24);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(200, 152);
            this.picBox.TabIndex = 28;
            this.picBox.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.udBlur);
            this.groupBox1.Controls.Add(this.udOffset);
            this.groupBox1.Controls.Add(this.udBorderSize);
            this.groupBox1.Controls.Add(this.lblBorderSize);
            this.groupBox1.Controls.Add(this.lblOffset);
            this.groupBox1.Controls.Add(this.lblBlur);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(64, 216);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 128);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Border Options";
            // 
            // udBlur
            // 
            this.udBlur.Location = new System.Drawing.Point(128, 80);
            this.udBlur.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.udBlur.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udBlur.Name = "udBlur";
            this.udBlur.Size = new System.Drawing.Size(56, 20);
            this.udBlur.TabIndex = 10;
            this.udBlur.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.udBlur, "Drop shadow blur amount");
            this.udBlur.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // udOffset
            // 
            this.udOffset.Location = new System.Drawing.Point(128, 56);
            this.udOffset.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.udOffset.Name = "udOffset";
            this.udOffset.Size = new System.Drawing.Size(56, 20);
            this.udOffset.TabIndex = 9;
            this.udOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.udOffset, "Drop shadow offset in pixels");
            // 
            // udBorderSize
            // 
            this.udBorderSize.Location = new System.Drawing.Point(128, 32);
            this.udBorderSize.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.udBorderSize.Name = "udBorderSize";
            this.udBorderSize.Size = new System.Drawing.Size(56, 20);
            this.udBorderSize.TabIndex = 8;
            this.udBorderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.udBorderSize, "Border size in pixels");
            // 
            // lblBorderSize
            // 
            this.lblBorderSize.Location = new System.Drawing.Point(48, 32);
            this.lblBorderSize.Name = "lblBorderSize";
            this.lblBorderSize.Size = new System.Drawing.Size(72, 18);
            this.lblBorderSize.TabIndex = 33;
            this.lblBorderSize.Text = "Border Size:";
            this.lblBorderSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOffset
            // 
            this.lblOffset.Location = new System.Drawing.Point(32, 56);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(88, 18);
            this.lblOffset.TabIndex = 31;
            this.lblOffset.Text = "Shadow Offset:";
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBlur
            // 
            this.lblBlur.Location = new System.Drawing.Point(88, 80);
            this.lblBlur.Name = "lblBlur";
            this.lblBlur.Size = new System.Drawing.Size(32, 18);
            this.lblBlur.TabIndex = 29;
            this.lblBlur.Text = "Blur:";
            this.lblBlur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbAlphaBack
            // 
            this.tbAlphaBack.AutoSize = false;
            this.tbAlphaBack.Location = new System.Drawing.Point(16, 160);
            this.tbAlphaBack.Maximum = 255;
            this.tbAlphaBack.Name = "tbAlphaBack";
            this.tbAlphaBack.Size = new System.Drawing.Size(88, 24);
            this.tbAlphaBack.TabIndex = 5;
            this.tbAlphaBack.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbAlphaBack, "Transparency (Alpha channel adjustment)");
            this.tbAlphaBack.ValueChanged += new System.EventHandler(delegate(object sender, System.EventArgs e) { this.cmdBackgroundColour.Enabled = (this.tbAlphaBack.Value != 0); });
            // 
            // cmdBackgroundColour
            // 
            this.cmdBackgroundColour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdBackgroundColour.Location = new System.Drawing.Point(16, 136);
            this.cmdBackgroundColour.Name = "cmdBackgroundColour";
            this.cmdBackgroundColour.Size = new System.Drawing.Size(88, 23);
            this.cmdBackgroundColour.TabIndex = 4;
            this.cmdBackgroundColour.Text = "Back Colour";
            this.toolTip1.SetToolTip(this.cmdBackgroundColour, "Set background colour");
            this.cmdBackgroundColour.Click += new System.EventHandler(delegate(object sender, System.EventArgs e) { this.colorDialogBackground.ShowDialog(); });
            // 
            // chkAuto
            // 
            this.chkAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAuto.Location = new System.Drawing.Point(232, 184);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(88, 24);
            this.chkAuto.TabIndex = 7;
            this.chkAuto.Text = "A&uto Preview";
            this.toolTip1.SetToolTip(this.chkAuto, "Enable auto preview (every 1.5 seconds)");
            this.chkAuto.CheckedChanged += new System.EventHandler(delegate(object sender, System.EventArgs e)
            {
                try
                {
                    if (chkAuto.Checked)
                        Render(null, null);
                }
                catch { }
                timer.Enabled = chkAuto.Checked;
                SaveAutoPreviewSetting(chkAuto.Checked);
            });
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRefresh.Location = new System.Drawing.Point(136, 184);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(80, 24);
            this.cmdRefresh.TabIndex = 6;
            this.cmdRefresh.Text = "&Preview";
            this.toolTip1.SetToolTip(this.cmdRefresh, "Update preview picture");
            this.cmdRefresh.Click += new System.EventHandler(this.Render);
            // 
            // tbAlphaShadow
            // 
            this.tbAlphaShadow.AutoSize = false;
            this.tbAlphaShadow.Location = new System.Drawing.Point(16, 104);
            this.tbAlphaShadow.Maximum = 255;
            this.tbAlphaShadow.Name = "tbAlphaShadow";
            this.tbAlphaShadow.Size = new System.Drawing.Size(88, 24);
            this.tbAlphaShadow.TabIndex = 3;
            this.tbAlphaShadow.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbAlphaShadow, "Transparency (Alpha channel adjustment)");
            this.tbAlphaShadow.Value = 128;
            // 
            // tbAlphaBorder
            // 
            this.tbAlphaBorder.AutoSize = false;
            this.tbAlphaBorder.Location = new System.Drawing.Point(16, 48);
            this.tbAlphaBorder.Maximum = 255;
            this.tbAlphaBorder.Name = "tbAlphaBorder";
            this.tbAlphaBorder.Size = new System.Drawing.Size(88, 24);
            this.tbAlphaBorder.TabIndex = 1;
            this.tbAlphaBorder.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.tbAlphaBorder, "Transparency (Alpha channel adjustment)");
            this.tbAlphaBorder.Value = 255;
            // 
            // cmdShadowColour
            // 
            this.cmdShadowColour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdShadowColour.Location = new System.Drawing.Point(16, 80);
            this.cmdShadowColour.Name = "cmdShadowColour";
            this.cmdShadowColour.Size = new System.Drawing.Size(88, 23);
            this.cmdShadowColour.TabIndex = 2;
            this.cmdShadowColour.Text = "Shadow Colour";
            this.toolTip1.SetToolTip(this.cmdShadowColour, "Set shadow colour");
            this.cmdShadowColour.Click += new System.EventHandler(delegate(object sender, System.EventArgs e) { this.colorDialogShadow.ShowDialog(); });
            // 
            // cmdBorderColour
            // 
            this.cmdBorderColour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdBorderColour.Location = new System.Drawing.Point(16, 24);
            this.cmdBorderColour.Name = "cmdBorderColour";
            this.cmdBorderColour.Size = new System.Drawing.Size(88, 23);
            this.cmdBorderColour.TabIndex = 0;
            this.cmdBorderColour.Text = "&Border Colour";
            this.toolTip1.SetToolTip(this.cmdBorderColour, "Set border colour");
            this.cmdBorderColour.Click += new System.EventHandler(delegate(object sender, System.EventArgs e) { this.colorDialogBorder.ShowDialog(); });
            // 
            // colorDialogBorder
            // 
            this.colorDialogBorder.AnyColor = true;
            this.colorDialogBorder.Color = System.Drawing.Color.WhiteSmoke;
            this.colorDialogBorder.FullOpen = true;
            // 
            // colorDialogShadow
            // 
            this.colorDialogShadow.AnyColor = true;
            this.colorDialogShadow.FullOpen = true;
            // 
            // ErrProvider
            // 
            this.ErrProvider.BlinkRate = 100;
            this.ErrProvider.ContainerControl = this;
            // 
            // timer
            // 
            this.timer.Interval = 1500;
            this.timer.Tick += new System.EventHandler(delegate(object sender, System.EventArgs e) {
                try
                {
                    Render(null, null);
                }
                catch
                {
                    Cursor.Current = Cursors.Default;
                }
            });
            // 
            // colorDialogBackground
            // 
            this.colorDialogBackground.AnyColor = true;
            this.colorDialogBackground.FullOpen = true;
            // 
            // Config
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.grpPlugin);
            this.Name = "Config";
            this.Size = new System.Drawing.Size(376, 352);
            this.Load += new System.EventHandler(delegate(object sender, System.EventArgs e)
            {
                this.grpPlugin.Text = _tnEngine.GetVersion()[2] + " " + _tnEngine.GetVersion()[0];
                this.borderColor = Color.FromArgb(int.Parse(this._tnEngine.GetParameters()[0].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[1].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[2].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[3].ToString()));

                this.shadowColor = Color.FromArgb(int.Parse(this._tnEngine.GetParameters()[4].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[5].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[6].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[7].ToString()));

                this.backColor = Color.FromArgb(int.Parse(this._tnEngine.GetParameters()[8].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[9].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[10].ToString()),
                                                  int.Parse(this._tnEngine.GetParameters()[11].ToString()));

                this.colorDialogShadow.Color = shadowColor;
                this.colorDialogBackground.Color = backColor;
                this.colorDialogBorder.Color = borderColor;

                this.tbAlphaShadow.Value = shadowColor.A;
                this.tbAlphaBack.Value = backColor.A;
                this.tbAlphaBorder.Value = borderColor.A;

                this.udBorderSize.Value = int.Parse(this._tnEngine.GetParameters()[12].ToString());
                this.udOffset.Value = int.Parse(this._tnEngine.GetParameters()[13].ToString());
                this.udBlur.Value = int.Parse(this._tnEngine.GetParameters()[14].ToString());

                this.cmdBackgroundColour.Enabled = (this.tbAlphaBack.Value != 0);
                this.picPreview.BackColor = this.colorDialogBackground.Color;
                
                chkAuto.Checked = GetAutoPreviewSetting();
            });
            this.grpPlugin.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaShadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlphaBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBorderSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udBlur)).EndInit();
            this.ResumeLayout(false);

        }

        // This method is called eveytime user updates border options, and this way we are sure the 
        // plugin has up to date border options for rendering
        public void UpdateParameters()
        {
            // Alpha comes from the trackbar, not the dialog colour. With alpha 128 and colour
            // (235,235,235), indices 0 to 3 become 128,235,235,235, and the engine rebuilds
            // Color.FromArgb(128,235,235,235). Ints replace the engine's default strings, and the
            // engine reads either through ToString.
            this._tnEngine.SetParameter(this.tbAlphaBorder.Value, 0);
            this._tnEngine.SetParameter(this.colorDialogBorder.Color.R, 1);
            this._tnEngine.SetParameter(this.colorDialogBorder.Color.G, 2);
            this._tnEngine.SetParameter(this.colorDialogBorder.Color.B, 3);

            this._tnEngine.SetParameter(this.tbAlphaShadow.Value, 4);
            this._tnEngine.SetParameter(this.colorDialogShadow.Color.R, 5);
            this._tnEngine.SetParameter(this.colorDialogShadow.Color.G, 6);
            this._tnEngine.SetParameter(this.colorDialogShadow.Color.B, 7);

            this._tnEngine.SetParameter(this.tbAlphaBack.Value, 8);
            this._tnEngine.SetParameter(this.colorDialogBackground.Color.R, 9);
            this._tnEngine.SetParameter(this.colorDialogBackground.Color.G, 10);
            this._tnEngine.SetParameter(this.colorDialogBackground.Color.B, 11);

            this._tnEngine.SetParameter((int)this.udBorderSize.Value, 12);
            this._tnEngine.SetParameter((int)this.udOffset.Value, 13);
            this._tnEngine.SetParameter((int)this.udBlur.Value, 14);
        }

        // This method renders the preview picture with border and drop shadow effects
        private void Render(object sender, System.EventArgs e)
        {
            // The cursor is reset only at the end. If rendering throws, the timer's catch resets
            // it instead.
            Cursor.Current = Cursors.WaitCursor;
            // Runs before rendering so the engine draws with the panel's current values.
            this.UpdateParameters();
            this.picBox.BackColor = this.colorDialogBackground.Color;
            this.picPreview.BackColor = this.colorDialogBackground.Color;
            // A fresh clone is passed each time because Engine.Render disposes its input; passing
            // mBitmap itself would leave nothing for the next preview. The picture replaced is
            // used nowhere else, so it is disposed.
            Image old = picPreview.Image;
            picPreview.Image = _tnEngine.Render((Bitmap)mBitmap.Clone(), null);
            old.Dispose();
            Cursor.Current = Cursors.Default;
        }

        private bool IsNumber( string text )
        {
            double val;
            // NumberStyles.Number allows a sign, a decimal point and thousands separators but no
            // exponent. So "1,234.5" passes and "1e3" fails.
            return double.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        #endregion

        #region settings
        internal static System.Boolean GetAutoPreviewSetting()
        {
            try
            {
                // A missing value makes GetValue return null, and ToString then throws. That lands
                // in the catch, so the result is false.
                return System.Boolean.Parse(Application.UserAppDataRegistry.GetValue("AutoPreview").ToString());
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static void SaveAutoPreviewSetting(System.Boolean value)
        {
            try
            {
                // Writes "True" or "False", which Boolean.Parse above reads back. Registry
                // failures are ignored, so the setting is simply not kept.
                Application.UserAppDataRegistry.SetValue("AutoPreview", value.ToString());
            }
            catch (Exception)
            {
            }
        }
        #endregion settings

    }


}
