/*
 * Edits the application's current profile in a tabbed options dialog, and writes the result back
 * only when the user confirms or saves a profile. The constructor builds the controls and clones
 * Globals.CurrentProfile into _EditProfile. The Load handler then fills every tab from that clone,
 * so InitialiseForm must run before Load. Radio buttons and some checkboxes write their values
 * into the clone as soon as they change. Text fields are parsed only in SaveOptionsGlobally, which
 * replaces Globals.CurrentProfile with a fresh clone. Format and quality changes re-encode a fixed
 * preview bitmap in memory to show the resulting file size. The Profiles tab lists .mtp files from
 * two folders and loads or saves them through Functions.
 */
namespace quaveria.zenbeLia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using quaveria.Dranefen.BalloonTip;
    using quaveria.md2Utility;
    /// <summary>
    /// Options dialog. Every tab reads from and writes to the private _EditProfile copy, and
    /// Globals.CurrentProfile changes only through SaveOptionsGlobally or the profile load and save
    /// helpers.
    /// </summary>
    public class frmOptions : DoubleBufferForm
    {
        /// <summary>
        /// A tabIndex of -1 or lower keeps the tab the designer selects, which is index 0.
        /// InitializeComponent must come first, because InitialiseCombos adds controls to grpSave
        /// and grpResize and uses balloonToolTip, all created there.
        /// </summary>
        public frmOptions(Bitmap defaultPreviewBitmap, int tabIndex)
        {
            this.InitializeComponent();
            this.InitialiseForm(defaultPreviewBitmap);
            if (tabIndex > -1)
            {
                this.tabs.SelectedIndex = tabIndex;
            }
        }
        /// <summary>
        /// Same as the other constructor, but with no preview bitmap, so the preview keeps the
        /// resource image that InitializeComponent loads.
        /// </summary>
        public frmOptions(int tabIndex)
        {
            this.InitializeComponent();
            this.InitialiseForm(null);
            if (tabIndex > -1)
            {
                this.tabs.SelectedIndex = tabIndex;
            }
        }
        //Other Tabs
        private void SaveAdvancedTab()
        {
            this._EditProfile.IgnoreErrors = this.chkIgnoreErrors.Checked;
            this._EditProfile.ShowLogDialogBox = this.chkErrorDialog.Checked;
            this._EditProfile.ResolutionInfo.UseUniformResolution = this.chkForceRes.Checked;
            this._EditProfile.ResolutionInfo.X = float.Parse(this.txtDPIw.Text);
            this._EditProfile.ResolutionInfo.Y = float.Parse(this.txtDPIh.Text);
            this._EditProfile.OpenDestinationFolder = this.chkOpenDestination.Checked;
            this._EditProfile.ExifInfo.AutoRemoveFromSmallThumbs = this.chkRemoveExif.Checked;
            this._EditProfile.ExifInfo.AutoRotate = this.chkAutoRotate.Checked;
        }
        private void SaveFilenameTab()
        {
            this._EditProfile.FileNameType.Prefix = this.txtPrefix.Text;
            this._EditProfile.FileNameType.Suffix = this.txtSuffix.Text;
            this._EditProfile.Overwrite = this.chkOverwrite.Checked;
        }
        private void SaveFormatTab()
        {
            this._EditProfile.TargetSize = new Size(int.Parse(this.txtWidth.Text), int.Parse(this.txtHeight.Text));
            // Negating chkWebsafe mirrors PopulateFormatTab, where the box shows the opposite of
            // UseOcttreeGif: ticked websafe means no octree GIF.
            this._EditProfile.SaveFormat = new SaveFormat((byte)this.QualityTrackBar.Value, (ImageComboBox.ImageComboBoxItem)this.imageFormatBox.SelectedItem, !this.chkWebsafe.Checked, this.chkOctreePNG.Checked, this._EditProfile.SaveFormat.FillColour);
            // The selected combo item is cloned, so the profile does not share an object with the
            // combo box's item list.
            this._EditProfile.ResizeMethod = (ResizeComboBox.ResizeComboBoxItem)((ResizeComboBox.ResizeComboBoxItem)this.resizeTypeBox.SelectedItem).Clone();
        }
        private void frmOptions_Load(object sender, EventArgs e)
        {
            this.PopulateOtherTabs();
            this.PopulateProfilesTab();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Both combo boxes are built in code, not by the designer. imageFormatBox's
        /// SelectedIndexChanged is wired here, so setting SelectedItem in PopulateFormatTab already
        /// triggers UpdateFormatControls and a preview render.
        /// </summary>
        protected void InitialiseCombos()
        {
            this.imageFormatBox = new ImageComboBox();
            this.resizeTypeBox = new ResizeComboBox();
            this.imageFormatBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.imageFormatBox.Location = new Point(52, 20);
            this.imageFormatBox.Name = "imageFormatBox";
            this.imageFormatBox.Size = new Size(121, 24);
            this.imageFormatBox.TabIndex = 0;
            this.imageFormatBox.SelectedIndexChanged += new EventHandler(this.imageFormatBox_SelectedIndexChanged);
            this.balloonToolTip.SetToolTip(this.imageFormatBox, "JPG is recommended for photographs and PNG is recommended for text, cartoons and graphics.");
            this.grpSave.Controls.Add(this.imageFormatBox);
            this.resizeTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.resizeTypeBox.Location = new Point(168, 52);
            this.resizeTypeBox.MaxDropDownItems = 3;
            this.resizeTypeBox.Name = "resizeTypeBox";
            this.resizeTypeBox.Size = new Size(136, 24);
            this.resizeTypeBox.TabIndex = 8;
            this.balloonToolTip.SetToolTip(this.resizeTypeBox, "'Bicubic' gives the best image while 'Bilinear' has a smoothing effect which allows you to get better JPEG compression.");
            this.grpResize.Controls.Add(this.resizeTypeBox);
        }
        /// <summary>
        /// The clone lets Cancel discard the dialog's edits. A null bitmap keeps the designer's
        /// preview image, which then becomes _OriginalPreview.
        /// </summary>
        protected void InitialiseForm(Bitmap defaultPreviewBitmap)
        {
            this.InitialiseCombos();
            this._EditProfile = (Profile)Globals.CurrentProfile.Clone();
            if (defaultPreviewBitmap != null)
            {
                this.PreviewPictureBox.Image = defaultPreviewBitmap;
            }
            // _OriginalPreview keeps the first preview image. DrawPreviewImage swaps
            // PreviewPictureBox.Image on every change, so each preview is encoded from this
            // original and not from the last lossy result.
            this._OriginalPreview = (Bitmap)this.PreviewPictureBox.Image;
        }
        /// <summary>
        /// The URL opens in the default browser. Any failure is shown in an error box instead of
        /// escaping the click handler.
        /// </summary>
        private void linkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.thumbnailer.example");
            }
            catch (Exception ex)
            {
                Functions.ErrorBox("The default browser could not be started", ex.Message);
            }
        }
        private void PopulateAdvancedTab()
        {
            this.chkIgnoreErrors.Checked = this._EditProfile.IgnoreErrors;
            this.chkErrorDialog.Checked = this._EditProfile.ShowLogDialogBox;
            this.chkForceRes.Checked = this._EditProfile.ResolutionInfo.UseUniformResolution;
            this.txtDPIw.Text = this._EditProfile.ResolutionInfo.X.ToString();
            this.txtDPIh.Text = this._EditProfile.ResolutionInfo.Y.ToString();
            this.chkOpenDestination.Checked = this._EditProfile.OpenDestinationFolder;
            this.chkRemoveExif.Checked = this._EditProfile.ExifInfo.AutoRemoveFromSmallThumbs;
            this.chkAutoRotate.Checked = this._EditProfile.ExifInfo.AutoRotate;
        }
        private void PopulateFilenameTab()
        {
            switch (this._EditProfile.FileNameType.RenamingType)
            {
                case RenamingType.Prefix:
                    this.radPrefix.Checked = true;
                    break;

                case RenamingType.Suffix:
                    this.radSuffix.Checked = true;
                    break;

                case RenamingType.Numeric:
                    this.radNumeric.Checked = true;
                    break;

                case RenamingType.CopySource:
                    this.radCopy.Checked = true;
                    break;

                default:
                    this.radSuffix.Checked = true;
                    break;
            }
            this.txtPrefix.Text = this._EditProfile.FileNameType.Prefix;
            this.txtSuffix.Text = this._EditProfile.FileNameType.Suffix;
            this.lblPrefixLabel.Text = Globals.DEMO_FILENAME + Globals.DEMO_EXTENTION + " becomes";
            // The example line is built from the typed prefix: with prefix "th_" it shows "th_"
            // followed by DEMO_FILENAME and DEMO_EXTENTION. The Validating handlers refresh it
            // after each edit.
            this.lblPrefixName.Text = this.txtPrefix.Text + Globals.DEMO_FILENAME + Globals.DEMO_EXTENTION;
            this.lblSuffixLabel.Text = Globals.DEMO_FILENAME + Globals.DEMO_EXTENTION + " becomes";
            this.lblSuffixName.Text = Globals.DEMO_FILENAME + this.txtSuffix.Text + Globals.DEMO_EXTENTION;
            this.lblNumericLabel.Text = Globals.DEMO_FILENAME + Globals.DEMO_EXTENTION + " becomes";
            this.lblNumericName.Text = Globals.DEMO_NUMERIC + Globals.DEMO_EXTENTION;
            this.chkOverwrite.Checked = this._EditProfile.Overwrite;
        }
        private void PopulateFormatTab()
        {
            switch (this._EditProfile.ResizeType)
            {
                case ResizeType.Stretch:
                    this.radStretch.Checked = true;
                    break;

                case ResizeType.Crop:
                    this.radCrop.Checked = true;
                    break;

                case ResizeType.Scale:
                    this.radScale.Checked = true;
                    break;

                case ResizeType.ConstrainWidth:
                    this.radScaleWidth.Checked = true;
                    break;

                case ResizeType.ConstrainHeight:
                    this.radScaleHeight.Checked = true;
                    break;

                default:
                    this.radStretch.Checked = true;
                    break;
            }
            this.txtWidth.Text = this._EditProfile.TargetSize.Width.ToString();
            this.txtHeight.Text = this._EditProfile.TargetSize.Height.ToString();
            this.imageFormatBox.SelectedItem = this._EditProfile.SaveFormat.FileType;
            // This raises QualityTrackBar_ValueChanged when the value differs, which updates the
            // quality label and redraws the preview.
            this.QualityTrackBar.Value = this._EditProfile.SaveFormat.JpegQuality;
            this.resizeTypeBox.SelectedItem = this._EditProfile.ResizeMethod;
            // Setting this raises chkWebsafe_CheckedChanged, which writes the same UseOcttreeGif
            // value back into the clone and redraws.
            this.chkWebsafe.Checked = !this._EditProfile.SaveFormat.UseOcttreeGif;
            this.chkOctreePNG.Checked = this._EditProfile.SaveFormat.UseOcttreePng;
            // Presets the colour dialog so it opens on the profile's current fill colour.
            this.colourDialog.Color = this._EditProfile.SaveFormat.FillColour;
        }

        private void PopulateGalleryTab()
        {
            switch (this._EditProfile.GalleryResizeType)
            {
                case ResizeType.Crop:
                    this.radGalleryCrop.Checked = true;
                    break;

                case ResizeType.ConstrainWidth:
                    this.radGalleryWidth.Checked = true;
                    break;

                case ResizeType.ConstrainHeight:
                    this.radGalleryHeight.Checked = true;
                    break;

                default:
                    this.radGalleryWidth.Checked = true;
                    break;
            }
            // If the value stays unchanged, no CheckedChanged fires and the dependent controls
            // keep their designer state. tabs_SelectedIndexChanged corrects this when the Gallery
            // tab is opened.
            this.chkDoGalImages.Checked = this._EditProfile.GenerateGalleryImages;
            this.chkApplyPluginsGal.Checked = this._EditProfile.ApplyPluginsToGalleryImages;
            this.txtGalImageX.Text = this._EditProfile.GallerySize.Width.ToString();
            this.txtGalImageY.Text = this._EditProfile.GallerySize.Height.ToString();
        }

        private void PopulateFtpTab()
        {
            chkFtpEnabled.Checked = this._EditProfile.FtpInfo.Enabled;
            UpdateFtpControls(chkFtpEnabled.Checked);
            txtFtpServer.Text = this._EditProfile.FtpInfo.Server;
            txtFtpPort.Text = this._EditProfile.FtpInfo.Port.ToString();
            txtFtpUsername.Text = this._EditProfile.FtpInfo.Username;
            // Both password boxes get the stored password, so the confirmation check in SaveFtpTab
            // passes until the user edits one of them.
            txtFtpPass1.Text = this._EditProfile.FtpInfo.Password;
            txtFtpPass2.Text = this._EditProfile.FtpInfo.Password;
            txtFtpPath.Text = this._EditProfile.FtpInfo.RemotePath;
        }

        //Profile tab management
        private void PopulateOtherTabs()
        {
            this.PopulateFormatTab();
            this.PopulateFilenameTab();
            this.PopulateAdvancedTab();
            this.PopulateGalleryTab();
            this.PopulateFtpTab();
        }
        private void PopulateProfileList()
        {
            try
            {
                this.lvProfiles.BeginUpdate();
                this.cmdLoadProfile.Enabled = false;
                this.lvProfiles.Items.Clear();
                DirectoryInfo dir = new DirectoryInfo(Globals.PROFILE_DIRECTORY);
                DirectoryInfo installDir = new DirectoryInfo(Globals.GLOBAL_PROFILE_DIRECTORY);
                if (!dir.Exists)
                {
                    dir.Create();
                }
                // With a three-letter extension, DirectoryInfo.GetFiles also matches longer
                // extensions that start with it, for example ".mtpx".
                string pattern = "*.mtp";
                foreach (FileInfo fileinfo in dir.GetFiles(pattern))
                {
                    ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(fileinfo.Name), 0);
                    // The Tag holds the full path that cmdLoadProfile_Click passes to
                    // ReadGlobalProfile. A name present in both folders appears twice, told apart
                    // only by the Tag.
                    item.Tag = fileinfo.FullName;
                    this.lvProfiles.Items.Add(item);
                }
                foreach (FileInfo fileinfo in installDir.GetFiles(pattern))
                {
                    ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(fileinfo.Name), 0);
                    item.Tag = fileinfo.FullName;
                    this.lvProfiles.Items.Add(item);
                }

            }
            catch (Exception ex)
            {
                Functions.ErrorBox("I had trouble retrieving the saved profiles.\r\n\r\nPlease check the 'quaveria Thumbnailer Profiles' folder exists in 'My Documents'.", ex.Message);
                return;
            }
            finally
            {
                this.lvProfiles.EndUpdate();
            }
        }
        private void PopulateProfilesTab()
        {
            this.PopulateProfileList();
            this.UpdateProfileLabels();
        }
        private bool SaveFtpTab()
        {
            if ((this.txtFtpPass1.Text != this.txtFtpPass2.Text) && this.chkFtpEnabled.Checked)
            {
                MessageBox.Show("The FTP passwords do not match. Please check and retype them.", "Confirmation Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtFtpPass1.Focus();
                return false;
            }
            this._EditProfile.FtpInfo.Server = this.txtFtpServer.Text;
            this._EditProfile.FtpInfo.Port = int.Parse(this.txtFtpPort.Text);
            this._EditProfile.FtpInfo.Username = this.txtFtpUsername.Text;
            this._EditProfile.FtpInfo.Password = this.txtFtpPass1.Text;
            this._EditProfile.FtpInfo.RemotePath = this.txtFtpPath.Text;
            this._EditProfile.FtpInfo.Enabled = this.chkFtpEnabled.Checked;
            return true;
        }
        private void SaveGalleryTab()
        {
            this._EditProfile.GenerateGalleryImages = this.chkDoGalImages.Checked;
            this._EditProfile.ApplyPluginsToGalleryImages = this.chkApplyPluginsGal.Checked;
            this._EditProfile.GallerySize = new Size(int.Parse(this.txtGalImageX.Text.Trim()), int.Parse(this.txtGalImageY.Text.Trim()));
        }
        private void UpdateProfileLabels()
        {
            this.lblCurrentProfile.Text = "The current profile is: " + Globals.CurrentProfileName;
        }

        // Resize methods
        private void UpdateGalleryResizeMethod()
        {
            if (this.radGalleryWidth.Checked)
            {
                this._EditProfile.GalleryResizeType = ResizeType.ConstrainWidth;
                this.txtGalImageX.Enabled = true;
                this.txtGalImageY.Enabled = false;
            }
            else
            {
                if (this.radGalleryCrop.Checked)
                {
                    this._EditProfile.GalleryResizeType = ResizeType.Crop;
                    this.txtGalImageX.Enabled = true;
                    this.txtGalImageY.Enabled = true;
                }
                else
                {
                    if (this.radGalleryHeight.Checked)
                    {
                        this._EditProfile.GalleryResizeType = ResizeType.ConstrainHeight;
                        this.txtGalImageX.Enabled = false;
                        this.txtGalImageY.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// The three gallery radio handlers all defer to UpdateGalleryResizeMethod, which works
        /// from whichever radio is checked now, not from the sender.
        /// </summary>
        private void radGalleryWidth_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateGalleryResizeMethod();
        }
        private void radGalleryHeight_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateGalleryResizeMethod();
        }
        private void radGalleryCrop_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateGalleryResizeMethod();
        }
        private void UpdateFormatControls()
        {
            ImageComboBox.ImageComboBoxItem selectedItem = (ImageComboBox.ImageComboBoxItem)this.imageFormatBox.SelectedItem;
            bool isJpeg = selectedItem.Format == System.Drawing.Imaging.ImageFormat.Jpeg.Guid;
            bool isGif = selectedItem.Format == System.Drawing.Imaging.ImageFormat.Gif.Guid;
            bool isPng = selectedItem.Format == System.Drawing.Imaging.ImageFormat.Png.Guid;
            this.QualityTrackBar.Visible = isJpeg;
            this.QualityValueLabel.Visible = isJpeg;
            this.lblQuality.Visible = isJpeg;
            this.chkWebsafe.Visible = isGif;
            this.chkOctreePNG.Visible = isPng;
            this.DrawPreviewImage();
        }
        private void DrawPreviewImage()
        {
            ImageComboBox.ImageComboBoxItem selectedItem = (ImageComboBox.ImageComboBoxItem)this.imageFormatBox.SelectedItem;
            if ((this._CurrentPreviewFormat == null) || (this._CurrentPreviewFormat.Guid != selectedItem.Format))
            {
                this._CurrentPreviewFormat = new System.Drawing.Imaging.ImageFormat(selectedItem.Format);
            }
            Stream ms = new MemoryStream();
            // The trackbar value is passed for every format. The designer sets its maximum to 100
            // and leaves the minimum at the default 0. The palette flags come from _EditProfile,
            // not the checkboxes, which is why their handlers write to the profile before
            // redrawing.
            BitmapUtils.Save(this._OriginalPreview, ms, this._CurrentPreviewFormat, this.QualityTrackBar.Value, this._EditProfile.SaveFormat.UseOcttreeGif, this._EditProfile.SaveFormat.UseOcttreePng);
            // The custom format adds thousands separators, so 12345 becomes "12,345". A length of
            // 0 formats to an empty string because every digit placeholder is optional.
            this.SizeLabel.Text = "Size: " + string.Format("{0:##,###}", ms.Length) + " bytes";
            this.PreviewPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            // The memory stream is left open on purpose. GDI+ needs the source stream for as long
            // as an image loaded from it is in use. The last preview goes, but not _OriginalPreview.
            Image old = this.PreviewPictureBox.Image;
            this.PreviewPictureBox.Image = Image.FromStream(ms);
            if (old != null && old != this._OriginalPreview) old.Dispose();
        }
        private void UpdateRenameButtons()
        {
            if (this.radPrefix.Checked)
            {
                this._EditProfile.FileNameType.RenamingType = RenamingType.Prefix;
                this.chkOverwrite.Enabled = true;
            }
            if (this.radSuffix.Checked)
            {
                this._EditProfile.FileNameType.RenamingType = RenamingType.Suffix;
                this.chkOverwrite.Enabled = true;
            }
            if (this.radNumeric.Checked)
            {
                this._EditProfile.FileNameType.RenamingType = RenamingType.Numeric;
                this.chkOverwrite.Enabled = false;
                this.chkOverwrite.Checked = false;
            }
            if (this.radCopy.Checked)
            {
                this._EditProfile.FileNameType.RenamingType = RenamingType.CopySource;
                this.chkOverwrite.Enabled = true;
            }
        }
        /// <summary>
        /// The four rename radio handlers share UpdateRenameButtons, which reads the checked state
        /// rather than the sender.
        /// </summary>
        private void radPrefix_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateRenameButtons();
        }
        private void radSuffix_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateRenameButtons();
        }
        private void radNumeric_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateRenameButtons();
        }
        private void radCopy_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateRenameButtons();
        }
        private void UpdateResizeMethod()
        {
            if (this.radStretch.Checked)
            {
                this._EditProfile.ResizeType = ResizeType.Stretch;
                this.cmdFillColour.Enabled = false;
                this.txtWidth.Enabled = true;
                this.txtHeight.Enabled = true;
            }
            else
            {
                if (this.radCrop.Checked)
                {
                    this._EditProfile.ResizeType = ResizeType.Crop;
                    this.cmdFillColour.Enabled = false;
                    this.txtWidth.Enabled = true;
                    this.txtHeight.Enabled = true;
                }
                else
                {
                    if (this.radScale.Checked)
                    {
                        this._EditProfile.ResizeType = ResizeType.Scale;
                        this.cmdFillColour.Enabled = true;
                        this.txtWidth.Enabled = true;
                        this.txtHeight.Enabled = true;
                    }
                    else
                    {
                        if (this.radScaleWidth.Checked)
                        {
                            this._EditProfile.ResizeType = ResizeType.ConstrainWidth;
                            this.cmdFillColour.Enabled = false;
                            this.txtWidth.Enabled = true;
                            this.txtHeight.Enabled = false;
                        }
                        else
                        {
                            if (this.radScaleHeight.Checked)
                            {
                                this._EditProfile.ResizeType = ResizeType.ConstrainHeight;
                                this.cmdFillColour.Enabled = false;
                                this.txtWidth.Enabled = false;
                                this.txtHeight.Enabled = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The five resize radio handlers share UpdateResizeMethod, which runs for both the button
        /// being cleared and the one being set.
        /// </summary>
        private void radStretch_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateResizeMethod();
        }
        private void radCrop_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateResizeMethod();
        }
        private void radScale_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateResizeMethod();
        }
        private void radScaleWidth_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateResizeMethod();
        }
        private void radScaleHeight_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateResizeMethod();
        }
        private void UpdateFtpControls(bool enabled)
        {
            txtFtpUsername.Enabled = enabled;
            txtFtpPass1.Enabled = enabled;
            txtFtpPass2.Enabled = enabled;
            txtFtpServer.Enabled = enabled;
            txtFtpPort.Enabled = enabled;
            txtFtpPath.Enabled = enabled;
            cmdFtpTest.Enabled = enabled;
        }

        // Action buttons
        private void cmdAbout_Click(object sender, EventArgs e)
        {
            frmAbout about = new frmAbout();
            about.ShowDialog(this);
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private void cmdEffectsForm_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmEffects EffectsForm = new frmEffects(this._EditProfile);
            EffectsForm.Icon = (Icon)base.Icon.Clone();
            EffectsForm.ShowDialog(this);
        }
        private void cmdFillColour_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == this.colourDialog.ShowDialog(this))
            {
                this._EditProfile.SaveFormat.FillColour = this.colourDialog.Color;
            }
        }
        private void cmdFtpTest_Click(object sender, EventArgs e)
        {
            if (!SaveFtpTab())
            {
                return;
            }
            FtpClient client = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                cmdFtpTest.Enabled = false;
                cmdFtpTest.Refresh();
                lblFtp.Text = "Initializing connection...";
                lblFtp.Refresh();
          
                // The port text already passed int.Parse in SaveFtpTab, so this parse sees the
                // same valid value.
                client = new FtpClient(txtFtpServer.Text, txtFtpUsername.Text, txtFtpPass1.Text, 10, int.Parse(txtFtpPort.Text));
                lblFtp.Text = "Logging in to FTP server...";
                lblFtp.Refresh();
                client.Login();
                lblFtp.Text = "Changing to remote path...";
                lblFtp.Refresh();
                client.ChangeDir(txtFtpPath.Text);
                lblFtp.Text = "Uploading test file...";
                lblFtp.Refresh();
                // GetTempFileName creates an empty uniquely named file, which File.CreateText then
                // overwrites with one line of text.
                string path = System.IO.Path.GetTempFileName();
                using (StreamWriter sw = File.CreateText(path))
                   {
                    sw.WriteLine("quaveria Thumbnailer Test File");
                    sw.Close();
                }
                client.Upload(path);
                File.Delete(path);
                lblFtp.Text = "Deleting test file from server...";
                lblFtp.Refresh();
                // The server copy is deleted by bare file name, with the local folder part
                // stripped.
                client.DeleteFile(Path.GetFileName(path));
                lblFtp.Text = "Closing FTP connection...";
                lblFtp.Refresh();
                client.Close();
                lblFtp.Text = "FTP settings test successful!";
                lblFtp.Refresh();
            }
            catch (Exception ex)
            {
                if (client != null) client.Close();
                lblFtp.Text = string.Empty;
                lblFtp.Refresh();
                // An inner exception, if present, becomes the detail, and the outer message
                // becomes the heading. Otherwise a fixed heading is used.
                if (ex.InnerException != null)
                {
                    Functions.ErrorBox(ex.Message, ex.InnerException.Message);
                }
                else
                {
                    Functions.ErrorBox("The FTP settings test has failed.", ex.Message);
                }
            }
            cmdFtpTest.Enabled = true;
            cmdFtpTest.Refresh();
            Cursor.Current = Cursors.Default;
        }
        private void lvProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmdLoadProfile.Enabled = !(this.lvProfiles.SelectedItems.Count == 0);
        }
        private void cmdLoadProfile_Click(object sender, EventArgs e)
        {
            if (lvProfiles.SelectedItems[0] == null)
            {
                return;
            }
            if (Functions.ReadGlobalProfile((string)lvProfiles.SelectedItems[0].Tag))
            {
                this._EditProfile = (Profile)Globals.CurrentProfile.Clone();
                PopulateOtherTabs();
                UpdateProfileLabels();
            }
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (SaveOptionsGlobally())
            {
                base.Close();
            }
        }
        private bool SaveOptionsGlobally()
        {
            if (!base.Validate())
            {
                return false;
            }
            if (SaveFtpTab() == false)
            {
                return false;
            }
            this.SaveFormatTab();
            this.SaveFilenameTab();
            this.SaveAdvancedTab();
            this.SaveGalleryTab();
            // The CSS filter setting is kept only for Crop resizing. Every other resize type
            // resets it to None.
            if (this._EditProfile.ResizeType != ResizeType.Crop)
            {
                this._EditProfile.HtmlInfo.CssFilterType = CssFilterType.None;
            }
            // A clone is stored, so later edits to _EditProfile while the dialog stays open, after
            // a profile save, do not reach the global profile.
            Globals.CurrentProfile = (Profile)this._EditProfile.Clone();
            return true;
        }
        private void cmdRefreshProfiles_Click(object sender, EventArgs e)
        {
            this.PopulateProfileList();
        }
        private void cmdSaveCurrentProfile_Click(object sender, EventArgs e)
        {
            if (!Globals.Licenced)
            {
                MessageBox.Show("Sorry, you can not save profiles in the unlicensed version", "Unlicensed Version Restriction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                this.saveProfileDialog.DefaultExt = Globals.PROFILE_EXTENSION;
                this.saveProfileDialog.Filter = "quaveria Thumbnailer Profiles (*.mtp)|*.mtp";
                this.saveProfileDialog.InitialDirectory = Globals.PROFILE_DIRECTORY;
                this.saveProfileDialog.FileName = this.saveProfileDialog.InitialDirectory + @"\" + Globals.CurrentProfileName + Globals.PROFILE_EXTENSION;
            }
            catch (Exception ex)
            {
                Functions.ErrorBox("I could not open the save dialogue box", ex.Message);
                return;
            }
            if (DialogResult.OK == this.saveProfileDialog.ShowDialog(this))
            {
                // SaveGlobalProfile gets only a path, so the current edits are first committed to
                // Globals.CurrentProfile; when that is refused, nothing is written.
                if (SaveOptionsGlobally() && Functions.SaveGlobalProfile(this.saveProfileDialog.FileName))
                {
                    // The new current name is the chosen file's name without its folder or
                    // extension, for example "Web" for "...\Web.mtp".
                    Globals.CurrentProfileName = Path.GetFileNameWithoutExtension(this.saveProfileDialog.FileName);
                    PopulateProfilesTab();
                }
            }
        }
        private void cmdConfigureWebGallery_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmTemplate templateForm = new frmTemplate(this._EditProfile, 1);
            templateForm.Icon = (Icon)base.Icon.Clone();
            templateForm.BackgroundImage = (Image)this.BackgroundImage.Clone();
            templateForm.ShowDialog(this);
        }
        private void cmdSelBackground_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmTemplate templateForm = new frmTemplate(this._EditProfile, 2);
            templateForm.Icon = (Icon)base.Icon.Clone();
            templateForm.BackgroundImage = (Image)this.BackgroundImage.Clone();
            templateForm.ShowDialog(this);
        }
        private void cmdSelectGalleryStyle_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The base-template form also edits _EditProfile directly, so its changes wait for OK
            // like the rest.
            frmBaseTemplate templateForm = new frmBaseTemplate(this._EditProfile);
            templateForm.Icon = (Icon)base.Icon.Clone();
            templateForm.BackgroundImage = (Image)this.BackgroundImage.Clone();
            templateForm.ShowDialog(this);
        }
        private void cmdSetDefaultProfile_Click(object sender, EventArgs e)
        {
            if (!Globals.Licenced)
            {
                MessageBox.Show("Sorry, you can not save profiles in the unlicensed version", "Unlicensed Version Restriction", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            StringBuilder target = new StringBuilder();
            try
            {
                target.Append(Globals.PROFILE_DIRECTORY);
                target.Append(@"\");
                target.Append(Globals.PROFILE_DEFAULT);
                target.Append(Globals.PROFILE_EXTENSION);
                if (SaveOptionsGlobally() && Functions.SaveGlobalProfile(target.ToString()))
                {
                    // The current profile name becomes the default file's name without its
                    // extension.
                    Globals.CurrentProfileName = Path.GetFileNameWithoutExtension(target.ToString());
                    PopulateProfilesTab();
                }
            }
            catch (Exception ex)
            {
                Functions.ErrorBox("I had trouble saving the default profile.\r\n\r\nPlease ensure you have permissions to the Profiles folder, and that it exists.", ex.Message);
                return;
            }
        }
        private void cmdSetGalleryText_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmTemplate templateForm = new frmTemplate(this._EditProfile, 0);
            templateForm.Icon = (Icon)base.Icon.Clone();
            templateForm.BackgroundImage = (Image)this.BackgroundImage.Clone();
            templateForm.ShowDialog(this);
        }
        // EventHandlers for dependent controls
        private void chkDoGalImages_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateGalleryCheckBoxes();
        }
        private void chkForceRes_CheckedChanged(object sender, EventArgs e)
        {
            this.txtDPIw.Enabled = this.chkForceRes.Checked;
            this.txtDPIh.Enabled = this.chkForceRes.Checked;
        }
        private void chkFtpEnabled_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFtpControls(chkFtpEnabled.Checked);
        }
        private void chkOctreePNG_CheckedChanged(object sender, EventArgs e)
        {
            this._EditProfile.SaveFormat.UseOcttreePng = this.chkOctreePNG.Checked;
            this.DrawPreviewImage();
        }
        private void chkWebsafe_CheckedChanged(object sender, EventArgs e)
        {
            this._EditProfile.SaveFormat.UseOcttreeGif = !this.chkWebsafe.Checked;
            this.DrawPreviewImage();
        }
        private void imageFormatBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateFormatControls();
        }
        private void QualityTrackBar_ValueChanged(object sender, EventArgs e)
        {
            this.QualityValueLabel.Text = this.QualityTrackBar.Value.ToString();
            this.DrawPreviewImage();
        }
        private void tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabs.SelectedTab == this.tabTemplate)
            {
                this.UpdateGalleryCheckBoxes();
            }
        }
        //Validation
        private void txtDPIh_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtDPIh.Text))
            {
                this.errProv.SetError(this.txtDPIh, "Not a valid height dpi");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtDPIh, string.Empty);
            }
        }
        private void txtDPIw_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtDPIw.Text))
            {
                this.errProv.SetError(this.txtDPIw, "Not a valid width dpi");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtDPIw, string.Empty);
            }
        }
        private void txtFtpPath_Validating(object sender, CancelEventArgs e)
        {
            if (txtFtpPath.Text.Trim() == string.Empty)
            {
                errProv.SetError(this.txtFtpPath, "The remote path is not valid.");
                e.Cancel = true;
            }
            else
            {
                errProv.SetError(this.txtFtpPath, string.Empty);
            }
        }
        private void txtFtpPort_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericInBounds(txtFtpPort.Text, 0, 65535))
            {
                errProv.SetError(this.txtFtpPort, "That is not a valid port number");
                e.Cancel = true;
            }
            else
            {
                errProv.SetError(this.txtFtpPort, string.Empty);
            }
        }
        private void txtGalImageX_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtGalImageX.Text))
            {
                this.errProv.SetError(this.txtGalImageX, "Not a valid width");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtGalImageX, string.Empty);
            }
        }
        private void txtGalImageY_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtGalImageY.Text))
            {
                this.errProv.SetError(this.txtGalImageY, "Not a valid height");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtGalImageY, string.Empty);
            }
        }
        private void txtHeight_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtHeight.Text))
            {
                this.errProv.SetError(this.txtHeight, "Not a valid height");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtHeight, string.Empty);
            }
        }
        private void txtPrefix_Validating(object sender, CancelEventArgs e)
        {
            this.txtPrefix.Text = this.txtPrefix.Text.Trim();
            if (Functions.InvalidFileChars(this.txtPrefix.Text) || (this.txtPrefix.Text == string.Empty))
            {
                this.errProv.SetError(this.txtPrefix, "Invalid prefix");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtPrefix, string.Empty);
                this.lblPrefixName.Text = this.txtPrefix.Text + Globals.DEMO_FILENAME + Globals.DEMO_EXTENTION;
            }
        }
        private void txtSuffix_Validating(object sender, CancelEventArgs e)
        {
            this.txtSuffix.Text = this.txtSuffix.Text.Trim();
            if (Functions.InvalidFileChars(this.txtSuffix.Text) || (this.txtSuffix.Text == string.Empty))
            {
                this.errProv.SetError(this.txtSuffix, "Invalid suffix");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtSuffix, string.Empty);
                this.lblSuffixName.Text = Globals.DEMO_FILENAME + this.txtSuffix.Text + Globals.DEMO_EXTENTION;
            }
        }
        private void txtWidth_Validating(object sender, CancelEventArgs e)
        {
            if (!Functions.IsNumericNotZero(this.txtWidth.Text))
            {
                this.errProv.SetError(this.txtWidth, "Not a valid width");
                e.Cancel = true;
            }
            else
            {
                this.errProv.SetError(this.txtWidth, string.Empty);
            }
        }
        // Misc support functions
        private void UpdateGalleryCheckBoxes()
        {
            if (this.chkDoGalImages.Checked)
            {
                this.chkApplyPluginsGal.Enabled = true;
                this.lblGalImageSize.Enabled = true;
            }
            else
            {
                this.chkApplyPluginsGal.Enabled = false;
                this.lblGalImageSize.Enabled = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds and places every designer control and wires every event except imageFormatBox's.
        /// Radio and checkbox defaults set here, such as Scale Fit and Suffix being checked, decide
        /// which CheckedChanged events fire later when the tabs are filled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOptions));
            this.tabs = new TabControl();
            this.tabFormat = new TabPage();
            this.grpSave = new GroupBox();
            this.chkOctreePNG = new CheckBox();
            this.chkWebsafe = new CheckBox();
            this.SizeLabel = new Label();
            this.QualityValueLabel = new Label();
            this.lblQuality = new Label();
            this.label1 = new Label();
            this.QualityTrackBar = new TrackBar();
            this.PreviewPictureBox = new PictureBox();
            this.grpResize = new GroupBox();
            this.lblPixels = new Label();
            this.radScaleHeight = new RadioButton();
            this.radScaleWidth = new RadioButton();
            this.cmdFillColour = new Button();
            this.label4 = new Label();
            this.radScale = new RadioButton();
            this.lblTargetSize = new Label();
            this.lblX = new Label();
            this.txtHeight = new TextBox();
            this.txtWidth = new TextBox();
            this.radCrop = new RadioButton();
            this.radStretch = new RadioButton();
            this.tabFilename = new TabPage();
            this.grpExamples = new GroupBox();
            this.lblNumericName = new Label();
            this.lblNumericLabel = new Label();
            this.lblNumericDemo = new Label();
            this.lblSuffixName = new Label();
            this.lblSuffixLabel = new Label();
            this.lblSuffixDemo = new Label();
            this.lblPrefixName = new Label();
            this.lblPrefixLabel = new Label();
            this.lblPrefixDemo = new Label();
            this.grpFilename = new GroupBox();
            this.chkOverwrite = new CheckBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtSuffix = new TextBox();
            this.txtPrefix = new TextBox();
            this.radCopy = new RadioButton();
            this.radNumeric = new RadioButton();
            this.radSuffix = new RadioButton();
            this.radPrefix = new RadioButton();
            this.tabProfiles = new TabPage();
            this.grpSelectedProfile = new GroupBox();
            this.cmdSetDefaultProfile = new Button();
            this.lblCurrentProfile = new Label();
            this.grpProfiles = new GroupBox();
            this.cmdSaveCurrentProfile = new Button();
            this.cmdLoadProfile = new Button();
            this.cmdRefreshProfiles = new Button();
            this.lvProfiles = new ListView();
            this.ilProfiles = new ImageList(this.components);
            this.tabEffects = new TabPage();
            this.groupBox1 = new GroupBox();
            this.lblEffects = new Label();
            this.picBox = new PictureBox();
            this.cmdEffectsForm = new Button();
            this.tabTemplate = new TabPage();
            this.grpTemplate = new GroupBox();
            this.cmdSetGalleryText = new Button();
            this.cmdSelBackground = new Button();
            this.cmdSelectGalleryStyle = new Button();
            this.picTemplate = new PictureBox();
            this.cmdConfigureWebGallery = new Button();
            this.grpGalImageOptions = new GroupBox();
            this.radGalleryCrop = new RadioButton();
            this.radGalleryHeight = new RadioButton();
            this.radGalleryWidth = new RadioButton();
            this.lblGalImageSize = new Label();
            this.lblGalSizePx = new Label();
            this.label6 = new Label();
            this.txtGalImageY = new TextBox();
            this.txtGalImageX = new TextBox();
            this.chkApplyPluginsGal = new CheckBox();
            this.chkDoGalImages = new CheckBox();
            this.tabAdvanced = new TabPage();
            this.groupBox2 = new GroupBox();
            this.chkAutoRotate = new CheckBox();
            this.chkRemoveExif = new CheckBox();
            this.grpAbout = new GroupBox();
            this.linkWebsite = new LinkLabel();
            this.cmdAbout = new Button();
            this.grpExpertOptions = new GroupBox();
            this.chkOpenDestination = new CheckBox();
            this.lblDpi = new Label();
            this.lblDpiX = new Label();
            this.txtDPIh = new TextBox();
            this.txtDPIw = new TextBox();
            this.chkForceRes = new CheckBox();
            this.chkErrorDialog = new CheckBox();
            this.chkIgnoreErrors = new CheckBox();
            this.tabServer = new TabPage();
            this.grpFTP = new GroupBox();
            this.lblFtp = new Label();
            this.cmdFtpTest = new Button();
            this.lblFtpPath = new Label();
            this.txtFtpPath = new TextBox();
            this.label5 = new Label();
            this.txtFtpPort = new TextBox();
            this.txtFtpPass2 = new TextBox();
            this.lblFtpPassConfirm = new Label();
            this.txtFtpPass1 = new TextBox();
            this.lblFtpPass = new Label();
            this.txtFtpUsername = new TextBox();
            this.lblUsername = new Label();
            this.lblFTPserver = new Label();
            this.txtFtpServer = new TextBox();
            this.chkFtpEnabled = new CheckBox();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.errProv = new ErrorProvider();
            this.colourDialog = new ColorDialog();
            this.saveProfileDialog = new SaveFileDialog();
            this.balloonToolTip = new BalloonToolTip(this.components);
            this.tabs.SuspendLayout();
            this.tabFormat.SuspendLayout();
            this.grpSave.SuspendLayout();
            ((ISupportInitialize)(this.QualityTrackBar)).BeginInit();
            this.grpResize.SuspendLayout();
            this.tabFilename.SuspendLayout();
            this.grpExamples.SuspendLayout();
            this.grpFilename.SuspendLayout();
            this.tabProfiles.SuspendLayout();
            this.grpSelectedProfile.SuspendLayout();
            this.grpProfiles.SuspendLayout();
            this.tabEffects.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabTemplate.SuspendLayout();
            this.grpTemplate.SuspendLayout();
            this.grpGalImageOptions.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpAbout.SuspendLayout();
            this.grpExpertOptions.SuspendLayout();
            this.tabServer.SuspendLayout();
            this.grpFTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.AccessibleRole = AccessibleRole.PageTabList;
            this.tabs.Controls.Add(this.tabFormat);
            this.tabs.Controls.Add(this.tabFilename);
            this.tabs.Controls.Add(this.tabProfiles);
            this.tabs.Controls.Add(this.tabEffects);
            this.tabs.Controls.Add(this.tabTemplate);
            this.tabs.Controls.Add(this.tabAdvanced);
            this.tabs.Controls.Add(this.tabServer);
            this.tabs.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabs.Location = new Point(8, 8);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new Size(360, 312);
            this.tabs.TabIndex = 0;
            this.tabs.SelectedIndexChanged += new EventHandler(this.tabs_SelectedIndexChanged);
            // 
            // tabFormat
            // 
            this.tabFormat.BackColor = SystemColors.ControlLightLight;
            this.tabFormat.Controls.Add(this.grpSave);
            this.tabFormat.Controls.Add(this.grpResize);
            this.tabFormat.Location = new Point(4, 25);
            this.tabFormat.Name = "tabFormat";
            this.tabFormat.Size = new Size(352, 283);
            this.tabFormat.TabIndex = 0;
            this.tabFormat.Text = "Format";
            // 
            // grpSave
            // 
            this.grpSave.AccessibleRole = AccessibleRole.Grouping;
            this.grpSave.Controls.Add(this.chkOctreePNG);
            this.grpSave.Controls.Add(this.chkWebsafe);
            this.grpSave.Controls.Add(this.SizeLabel);
            this.grpSave.Controls.Add(this.QualityValueLabel);
            this.grpSave.Controls.Add(this.lblQuality);
            this.grpSave.Controls.Add(this.label1);
            this.grpSave.Controls.Add(this.QualityTrackBar);
            this.grpSave.Controls.Add(this.PreviewPictureBox);
            this.grpSave.FlatStyle = FlatStyle.System;
            this.grpSave.ForeColor = SystemColors.ControlText;
            this.grpSave.Location = new Point(8, 132);
            this.grpSave.Name = "grpSave";
            this.grpSave.Size = new Size(332, 140);
            this.grpSave.TabIndex = 1;
            this.grpSave.TabStop = false;
            this.grpSave.Text = "File Format";
            // 
            // chkOctreePNG
            // 
            this.chkOctreePNG.AccessibleRole = AccessibleRole.CheckButton;
            this.chkOctreePNG.FlatStyle = FlatStyle.System;
            this.chkOctreePNG.Location = new Point(16, 68);
            this.chkOctreePNG.Name = "chkOctreePNG";
            this.chkOctreePNG.Size = new Size(160, 24);
            this.chkOctreePNG.TabIndex = 18;
            this.chkOctreePNG.Text = "Use &optimised pallete";
            this.balloonToolTip.SetToolTip(this.chkOctreePNG, "Use 256 colour PNG instead of True Colour PNG. Recommended for web thumbnails.");
            this.chkOctreePNG.Visible = false;
            this.chkOctreePNG.CheckedChanged += new EventHandler(this.chkOctreePNG_CheckedChanged);
            // 
            // chkWebsafe
            // 
            this.chkWebsafe.AccessibleRole = AccessibleRole.CheckButton;
            this.chkWebsafe.FlatStyle = FlatStyle.System;
            this.chkWebsafe.Location = new Point(16, 68);
            this.chkWebsafe.Name = "chkWebsafe";
            this.chkWebsafe.Size = new Size(160, 24);
            this.chkWebsafe.TabIndex = 17;
            this.chkWebsafe.Text = "Use websafe &pallete";
            this.chkWebsafe.Visible = false;
            this.chkWebsafe.CheckedChanged += new EventHandler(this.chkWebsafe_CheckedChanged);
            // 
            // SizeLabel
            // 
            this.SizeLabel.FlatStyle = FlatStyle.System;
            this.SizeLabel.Location = new Point(16, 48);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new Size(156, 16);
            this.SizeLabel.TabIndex = 16;
            // 
            // QualityValueLabel
            // 
            this.QualityValueLabel.FlatStyle = FlatStyle.System;
            this.QualityValueLabel.Location = new Point(16, 96);
            this.QualityValueLabel.Name = "QualityValueLabel";
            this.QualityValueLabel.Size = new Size(44, 16);
            this.QualityValueLabel.TabIndex = 15;
            this.QualityValueLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblQuality
            // 
            this.lblQuality.FlatStyle = FlatStyle.System;
            this.lblQuality.Location = new Point(16, 76);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new Size(52, 16);
            this.lblQuality.TabIndex = 14;
            this.lblQuality.Text = "Quality:";
            // 
            // label1
            // 
            this.label1.AccessibleRole = AccessibleRole.StaticText;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(36, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Type:";
            // 
            // QualityTrackBar
            // 
            this.QualityTrackBar.Location = new Point(68, 76);
            this.QualityTrackBar.Maximum = 100;
            this.QualityTrackBar.Name = "QualityTrackBar";
            this.QualityTrackBar.Size = new Size(108, 40);
            this.QualityTrackBar.TabIndex = 12;
            this.QualityTrackBar.TickFrequency = 10;
            this.balloonToolTip.SetToolTip(this.QualityTrackBar, "JPEG quality. Higher is better quality, but bigger filesize.");
            this.QualityTrackBar.ValueChanged += new EventHandler(this.QualityTrackBar_ValueChanged);
            // 
            // PreviewPictureBox
            // 
            this.PreviewPictureBox.AccessibleRole = AccessibleRole.Graphic;
            this.PreviewPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.PreviewPictureBox.Image = ((Image)(resources.GetObject("PreviewPictureBox.Image")));
            this.PreviewPictureBox.Location = new Point(180, 20);
            this.PreviewPictureBox.Name = "PreviewPictureBox";
            this.PreviewPictureBox.Size = new Size(140, 105);
            this.PreviewPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.PreviewPictureBox.TabIndex = 1;
            this.PreviewPictureBox.TabStop = false;
            this.balloonToolTip.SetToolTip(this.PreviewPictureBox, "Save format preview");
            // 
            // grpResize
            // 
            this.grpResize.AccessibleRole = AccessibleRole.Grouping;
            this.grpResize.Controls.Add(this.lblPixels);
            this.grpResize.Controls.Add(this.radScaleHeight);
            this.grpResize.Controls.Add(this.radScaleWidth);
            this.grpResize.Controls.Add(this.cmdFillColour);
            this.grpResize.Controls.Add(this.label4);
            this.grpResize.Controls.Add(this.radScale);
            this.grpResize.Controls.Add(this.lblTargetSize);
            this.grpResize.Controls.Add(this.lblX);
            this.grpResize.Controls.Add(this.txtHeight);
            this.grpResize.Controls.Add(this.txtWidth);
            this.grpResize.Controls.Add(this.radCrop);
            this.grpResize.Controls.Add(this.radStretch);
            this.grpResize.FlatStyle = FlatStyle.System;
            this.grpResize.ForeColor = SystemColors.ControlText;
            this.grpResize.Location = new Point(8, 8);
            this.grpResize.Name = "grpResize";
            this.grpResize.Size = new Size(332, 116);
            this.grpResize.TabIndex = 0;
            this.grpResize.TabStop = false;
            this.grpResize.Text = "Resize Options";
            // 
            // lblPixels
            // 
            this.lblPixels.AccessibleRole = AccessibleRole.StaticText;
            this.lblPixels.ForeColor = SystemColors.ControlText;
            this.lblPixels.Location = new Point(308, 24);
            this.lblPixels.Name = "lblPixels";
            this.lblPixels.Size = new Size(20, 16);
            this.lblPixels.TabIndex = 9;
            this.lblPixels.Text = "px";
            this.lblPixels.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // radScaleHeight
            // 
            this.radScaleHeight.AccessibleRole = AccessibleRole.RadioButton;
            this.radScaleHeight.BackColor = SystemColors.ControlLightLight;
            this.radScaleHeight.FlatStyle = FlatStyle.System;
            this.radScaleHeight.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radScaleHeight.ForeColor = SystemColors.ControlText;
            this.radScaleHeight.Location = new Point(12, 74);
            this.radScaleHeight.Name = "radScaleHeight";
            this.radScaleHeight.Size = new Size(100, 15);
            this.radScaleHeight.TabIndex = 3;
            this.radScaleHeight.Text = "Scale to &Height";
            this.balloonToolTip.SetToolTip(this.radScaleHeight, "Scale the image to a specified Height. Aspect is maintained. Width is dynamic.");
            this.radScaleHeight.CheckedChanged += new EventHandler(this.radScaleHeight_CheckedChanged);
            // 
            // radScaleWidth
            // 
            this.radScaleWidth.AccessibleRole = AccessibleRole.RadioButton;
            this.radScaleWidth.FlatStyle = FlatStyle.System;
            this.radScaleWidth.ForeColor = SystemColors.ControlText;
            this.radScaleWidth.Location = new Point(12, 56);
            this.radScaleWidth.Name = "radScaleWidth";
            this.radScaleWidth.Size = new Size(96, 15);
            this.radScaleWidth.TabIndex = 2;
            this.radScaleWidth.Text = "Scale to &Width";
            this.balloonToolTip.SetToolTip(this.radScaleWidth, "Scale the image to a specified Width. Aspect is maintained. Height is dynamic.");
            this.radScaleWidth.CheckedChanged += new EventHandler(this.radScaleWidth_CheckedChanged);
            // 
            // cmdFillColour
            // 
            this.cmdFillColour.FlatStyle = FlatStyle.System;
            this.cmdFillColour.Location = new Point(168, 84);
            this.cmdFillColour.Name = "cmdFillColour";
            this.cmdFillColour.Size = new Size(136, 23);
            this.cmdFillColour.TabIndex = 8;
            this.cmdFillColour.Text = "Select fill c&olour";
            this.balloonToolTip.SetToolTip(this.cmdFillColour, "Choose the edge fill colour for 'Scale Fit' resizing.");
            this.cmdFillColour.Click += new EventHandler(this.cmdFillColour_Click);
            // 
            // label4
            // 
            this.label4.AccessibleRole = AccessibleRole.StaticText;
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(112, 56);
            this.label4.Name = "label4";
            this.label4.Size = new Size(48, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Method:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // radScale
            // 
            this.radScale.AccessibleRole = AccessibleRole.RadioButton;
            this.radScale.Checked = true;
            this.radScale.FlatStyle = FlatStyle.System;
            this.radScale.ForeColor = SystemColors.ControlText;
            this.radScale.Location = new Point(12, 92);
            this.radScale.Name = "radScale";
            this.radScale.Size = new Size(148, 15);
            this.radScale.TabIndex = 4;
            this.radScale.TabStop = true;
            this.radScale.Text = "Scale &Fit (adds padding)";
            this.balloonToolTip.SetToolTip(this.radScale, "Scales the image to fit inside the target size and maintaining aspect. The image may be padded with a fill colour to achieve this.");
            this.radScale.CheckedChanged += new EventHandler(this.radScale_CheckedChanged);
            // 
            // lblTargetSize
            // 
            this.lblTargetSize.AccessibleRole = AccessibleRole.StaticText;
            this.lblTargetSize.ForeColor = SystemColors.ControlText;
            this.lblTargetSize.Location = new Point(88, 28);
            this.lblTargetSize.Name = "lblTargetSize";
            this.lblTargetSize.Size = new Size(72, 16);
            this.lblTargetSize.TabIndex = 5;
            this.lblTargetSize.Text = "Size WxH:";
            this.lblTargetSize.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblX
            // 
            this.lblX.ForeColor = SystemColors.ControlText;
            this.lblX.Location = new Point(232, 26);
            this.lblX.Name = "lblX";
            this.lblX.Size = new Size(12, 16);
            this.lblX.TabIndex = 4;
            this.lblX.Text = "x";
            // 
            // txtHeight
            // 
            this.txtHeight.AccessibleRole = AccessibleRole.Text;
            this.txtHeight.ForeColor = SystemColors.ControlText;
            this.txtHeight.Location = new Point(244, 24);
            this.txtHeight.MaxLength = 5;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(60, 20);
            this.txtHeight.TabIndex = 6;
            this.txtHeight.Text = "";
            this.txtHeight.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtHeight, "Target image height in pixels");
            this.txtHeight.Validating += new CancelEventHandler(this.txtHeight_Validating);
            // 
            // txtWidth
            // 
            this.txtWidth.AccessibleRole = AccessibleRole.Text;
            this.txtWidth.ForeColor = SystemColors.ControlText;
            this.txtWidth.Location = new Point(168, 24);
            this.txtWidth.MaxLength = 5;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new Size(60, 20);
            this.txtWidth.TabIndex = 5;
            this.txtWidth.Text = "";
            this.txtWidth.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtWidth, "Target image width in pixels");
            this.txtWidth.Validating += new CancelEventHandler(this.txtWidth_Validating);
            // 
            // radCrop
            // 
            this.radCrop.AccessibleRole = AccessibleRole.RadioButton;
            this.radCrop.FlatStyle = FlatStyle.System;
            this.radCrop.ForeColor = SystemColors.ControlText;
            this.radCrop.Location = new Point(12, 38);
            this.radCrop.Name = "radCrop";
            this.radCrop.Size = new Size(68, 15);
            this.radCrop.TabIndex = 1;
            this.radCrop.Text = "&Crop";
            this.balloonToolTip.SetToolTip(this.radCrop, "Crop the image to fill the target size. This achieves a Zoom-To-Fit effect.");
            this.radCrop.CheckedChanged += new EventHandler(this.radCrop_CheckedChanged);
            // 
            // radStretch
            // 
            this.radStretch.AccessibleRole = AccessibleRole.RadioButton;
            this.radStretch.FlatStyle = FlatStyle.System;
            this.radStretch.ForeColor = SystemColors.ControlText;
            this.radStretch.Location = new Point(12, 20);
            this.radStretch.Name = "radStretch";
            this.radStretch.Size = new Size(68, 15);
            this.radStretch.TabIndex = 0;
            this.radStretch.Text = "&Stretch";
            this.balloonToolTip.SetToolTip(this.radStretch, "Stretch to fit the target size. Aspect ratio will be changed if necessary.");
            this.radStretch.CheckedChanged += new EventHandler(this.radStretch_CheckedChanged);
            // 
            // tabFilename
            // 
            this.tabFilename.BackColor = SystemColors.ControlLightLight;
            this.tabFilename.Controls.Add(this.grpExamples);
            this.tabFilename.Controls.Add(this.grpFilename);
            this.tabFilename.Location = new Point(4, 25);
            this.tabFilename.Name = "tabFilename";
            this.tabFilename.Size = new Size(352, 283);
            this.tabFilename.TabIndex = 4;
            this.tabFilename.Text = "Filename";
            // 
            // grpExamples
            // 
            this.grpExamples.AccessibleRole = AccessibleRole.Grouping;
            this.grpExamples.Controls.Add(this.lblNumericName);
            this.grpExamples.Controls.Add(this.lblNumericLabel);
            this.grpExamples.Controls.Add(this.lblNumericDemo);
            this.grpExamples.Controls.Add(this.lblSuffixName);
            this.grpExamples.Controls.Add(this.lblSuffixLabel);
            this.grpExamples.Controls.Add(this.lblSuffixDemo);
            this.grpExamples.Controls.Add(this.lblPrefixName);
            this.grpExamples.Controls.Add(this.lblPrefixLabel);
            this.grpExamples.Controls.Add(this.lblPrefixDemo);
            this.grpExamples.FlatStyle = FlatStyle.System;
            this.grpExamples.Location = new Point(8, 132);
            this.grpExamples.Name = "grpExamples";
            this.grpExamples.Size = new Size(332, 136);
            this.grpExamples.TabIndex = 8;
            this.grpExamples.TabStop = false;
            this.grpExamples.Text = "Examples";
            // 
            // lblNumericName
            // 
            this.lblNumericName.AccessibleRole = AccessibleRole.StaticText;
            this.lblNumericName.Location = new Point(164, 104);
            this.lblNumericName.Name = "lblNumericName";
            this.lblNumericName.Size = new Size(160, 16);
            this.lblNumericName.TabIndex = 16;
            // 
            // lblNumericLabel
            // 
            this.lblNumericLabel.AccessibleRole = AccessibleRole.StaticText;
            this.lblNumericLabel.Location = new Point(36, 104);
            this.lblNumericLabel.Name = "lblNumericLabel";
            this.lblNumericLabel.Size = new Size(124, 16);
            this.lblNumericLabel.TabIndex = 15;
            this.lblNumericLabel.Text = "DSCF0001.JPG becomes";
            // 
            // lblNumericDemo
            // 
            this.lblNumericDemo.AccessibleRole = AccessibleRole.StaticText;
            this.lblNumericDemo.Location = new Point(8, 88);
            this.lblNumericDemo.Name = "lblNumericDemo";
            this.lblNumericDemo.Size = new Size(64, 16);
            this.lblNumericDemo.TabIndex = 14;
            this.lblNumericDemo.Text = "Numeric:";
            // 
            // lblSuffixName
            // 
            this.lblSuffixName.AccessibleRole = AccessibleRole.StaticText;
            this.lblSuffixName.Location = new Point(164, 72);
            this.lblSuffixName.Name = "lblSuffixName";
            this.lblSuffixName.Size = new Size(160, 16);
            this.lblSuffixName.TabIndex = 13;
            // 
            // lblSuffixLabel
            // 
            this.lblSuffixLabel.AccessibleRole = AccessibleRole.StaticText;
            this.lblSuffixLabel.Location = new Point(36, 72);
            this.lblSuffixLabel.Name = "lblSuffixLabel";
            this.lblSuffixLabel.Size = new Size(124, 16);
            this.lblSuffixLabel.TabIndex = 12;
            this.lblSuffixLabel.Text = "DSCF0001.JPG becomes";
            // 
            // lblSuffixDemo
            // 
            this.lblSuffixDemo.AccessibleRole = AccessibleRole.StaticText;
            this.lblSuffixDemo.Location = new Point(8, 56);
            this.lblSuffixDemo.Name = "lblSuffixDemo";
            this.lblSuffixDemo.Size = new Size(48, 16);
            this.lblSuffixDemo.TabIndex = 11;
            this.lblSuffixDemo.Text = "Suffix:";
            // 
            // lblPrefixName
            // 
            this.lblPrefixName.AccessibleRole = AccessibleRole.StaticText;
            this.lblPrefixName.Location = new Point(164, 40);
            this.lblPrefixName.Name = "lblPrefixName";
            this.lblPrefixName.Size = new Size(160, 16);
            this.lblPrefixName.TabIndex = 10;
            // 
            // lblPrefixLabel
            // 
            this.lblPrefixLabel.AccessibleRole = AccessibleRole.StaticText;
            this.lblPrefixLabel.Location = new Point(36, 40);
            this.lblPrefixLabel.Name = "lblPrefixLabel";
            this.lblPrefixLabel.Size = new Size(124, 16);
            this.lblPrefixLabel.TabIndex = 9;
            this.lblPrefixLabel.Text = "DSCF0001.JPG becomes";
            // 
            // lblPrefixDemo
            // 
            this.lblPrefixDemo.AccessibleRole = AccessibleRole.StaticText;
            this.lblPrefixDemo.Location = new Point(8, 24);
            this.lblPrefixDemo.Name = "lblPrefixDemo";
            this.lblPrefixDemo.Size = new Size(48, 16);
            this.lblPrefixDemo.TabIndex = 8;
            this.lblPrefixDemo.Text = "Prefix:";
            // 
            // grpFilename
            // 
            this.grpFilename.AccessibleRole = AccessibleRole.Grouping;
            this.grpFilename.Controls.Add(this.chkOverwrite);
            this.grpFilename.Controls.Add(this.label3);
            this.grpFilename.Controls.Add(this.label2);
            this.grpFilename.Controls.Add(this.txtSuffix);
            this.grpFilename.Controls.Add(this.txtPrefix);
            this.grpFilename.Controls.Add(this.radCopy);
            this.grpFilename.Controls.Add(this.radNumeric);
            this.grpFilename.Controls.Add(this.radSuffix);
            this.grpFilename.Controls.Add(this.radPrefix);
            this.grpFilename.FlatStyle = FlatStyle.System;
            this.grpFilename.ForeColor = SystemColors.ControlText;
            this.grpFilename.Location = new Point(8, 8);
            this.grpFilename.Name = "grpFilename";
            this.grpFilename.Size = new Size(332, 116);
            this.grpFilename.TabIndex = 1;
            this.grpFilename.TabStop = false;
            this.grpFilename.Text = "Filename Generation";
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AccessibleRole = AccessibleRole.CheckButton;
            this.chkOverwrite.FlatStyle = FlatStyle.System;
            this.chkOverwrite.Location = new Point(148, 80);
            this.chkOverwrite.Name = "chkOverwrite";
            this.chkOverwrite.Size = new Size(164, 24);
            this.chkOverwrite.TabIndex = 8;
            this.chkOverwrite.Text = "Overwrite &existing files";
            this.balloonToolTip.SetToolTip(this.chkOverwrite, "Overwrite existing files, or add a number to the end that increments when a file already exists.");
            // 
            // label3
            // 
            this.label3.AccessibleRole = AccessibleRole.StaticText;
            this.label3.Location = new Point(144, 52);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "S&uffix:";
            // 
            // label2
            // 
            this.label2.AccessibleRole = AccessibleRole.StaticText;
            this.label2.Location = new Point(144, 28);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Pre&fix:";
            // 
            // txtSuffix
            // 
            this.txtSuffix.AccessibleRole = AccessibleRole.Text;
            this.txtSuffix.Location = new Point(196, 48);
            this.txtSuffix.MaxLength = 64;
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new Size(96, 20);
            this.txtSuffix.TabIndex = 5;
            this.txtSuffix.Text = "";
            this.balloonToolTip.SetToolTip(this.txtSuffix, "The text to be added to the end of the target filename, before the extension");
            this.txtSuffix.Validating += new CancelEventHandler(this.txtSuffix_Validating);
            // 
            // txtPrefix
            // 
            this.txtPrefix.AccessibleRole = AccessibleRole.Text;
            this.txtPrefix.Location = new Point(196, 24);
            this.txtPrefix.MaxLength = 64;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new Size(96, 20);
            this.txtPrefix.TabIndex = 4;
            this.txtPrefix.Text = "";
            this.balloonToolTip.SetToolTip(this.txtPrefix, "The text to be added to the beginning of the target filename");
            this.txtPrefix.Validating += new CancelEventHandler(this.txtPrefix_Validating);
            // 
            // radCopy
            // 
            this.radCopy.AccessibleRole = AccessibleRole.RadioButton;
            this.radCopy.FlatStyle = FlatStyle.System;
            this.radCopy.Location = new Point(16, 84);
            this.radCopy.Name = "radCopy";
            this.radCopy.Size = new Size(104, 16);
            this.radCopy.TabIndex = 3;
            this.radCopy.Text = "&Copy Source File";
            this.balloonToolTip.SetToolTip(this.radCopy, "Copy the source filename and use for the target. If source and destination directory are the same, a number is added to the filename to prevent the original file being overwritten.");
            this.radCopy.CheckedChanged += new EventHandler(this.radCopy_CheckedChanged);
            // 
            // radNumeric
            // 
            this.radNumeric.AccessibleRole = AccessibleRole.RadioButton;
            this.radNumeric.FlatStyle = FlatStyle.System;
            this.radNumeric.Location = new Point(16, 64);
            this.radNumeric.Name = "radNumeric";
            this.radNumeric.Size = new Size(104, 16);
            this.radNumeric.TabIndex = 2;
            this.radNumeric.Text = "&Numeric";
            this.balloonToolTip.SetToolTip(this.radNumeric, "Number files from 0 upwards. Files can not be overwritten with this method.");
            this.radNumeric.CheckedChanged += new EventHandler(this.radNumeric_CheckedChanged);
            // 
            // radSuffix
            // 
            this.radSuffix.AccessibleRole = AccessibleRole.RadioButton;
            this.radSuffix.Checked = true;
            this.radSuffix.FlatStyle = FlatStyle.System;
            this.radSuffix.Location = new Point(16, 44);
            this.radSuffix.Name = "radSuffix";
            this.radSuffix.Size = new Size(104, 16);
            this.radSuffix.TabIndex = 1;
            this.radSuffix.TabStop = true;
            this.radSuffix.Text = "&Suffix";
            this.balloonToolTip.SetToolTip(this.radSuffix, "Add the suffix text to the end of the target filename");
            this.radSuffix.CheckedChanged += new EventHandler(this.radSuffix_CheckedChanged);
            // 
            // radPrefix
            // 
            this.radPrefix.AccessibleRole = AccessibleRole.RadioButton;
            this.radPrefix.FlatStyle = FlatStyle.System;
            this.radPrefix.Location = new Point(16, 24);
            this.radPrefix.Name = "radPrefix";
            this.radPrefix.Size = new Size(104, 16);
            this.radPrefix.TabIndex = 0;
            this.radPrefix.Text = "&Prefix";
            this.balloonToolTip.SetToolTip(this.radPrefix, "Add the prefix text to the beginning of the target filename");
            this.radPrefix.CheckedChanged += new EventHandler(this.radPrefix_CheckedChanged);
            // 
            // tabProfiles
            // 
            this.tabProfiles.BackColor = SystemColors.ControlLightLight;
            this.tabProfiles.Controls.Add(this.grpSelectedProfile);
            this.tabProfiles.Controls.Add(this.grpProfiles);
            this.tabProfiles.Location = new Point(4, 25);
            this.tabProfiles.Name = "tabProfiles";
            this.tabProfiles.Size = new Size(352, 283);
            this.tabProfiles.TabIndex = 1;
            this.tabProfiles.Text = "Profiles";
            // 
            // grpSelectedProfile
            // 
            this.grpSelectedProfile.AccessibleRole = AccessibleRole.Grouping;
            this.grpSelectedProfile.Controls.Add(this.cmdSetDefaultProfile);
            this.grpSelectedProfile.Controls.Add(this.lblCurrentProfile);
            this.grpSelectedProfile.FlatStyle = FlatStyle.System;
            this.grpSelectedProfile.ForeColor = SystemColors.ControlText;
            this.grpSelectedProfile.Location = new Point(8, 192);
            this.grpSelectedProfile.Name = "grpSelectedProfile";
            this.grpSelectedProfile.Size = new Size(332, 80);
            this.grpSelectedProfile.TabIndex = 3;
            this.grpSelectedProfile.TabStop = false;
            this.grpSelectedProfile.Text = "Current Profile";
            // 
            // cmdSetDefaultProfile
            // 
            this.cmdSetDefaultProfile.FlatStyle = FlatStyle.System;
            this.cmdSetDefaultProfile.Location = new Point(176, 48);
            this.cmdSetDefaultProfile.Name = "cmdSetDefaultProfile";
            this.cmdSetDefaultProfile.Size = new Size(144, 23);
            this.cmdSetDefaultProfile.TabIndex = 4;
            this.cmdSetDefaultProfile.Text = "Set current as &default";
            this.balloonToolTip.SetToolTip(this.cmdSetDefaultProfile, "Saves the current profile as the default profile that is loaded when the application is started.");
            this.cmdSetDefaultProfile.Click += new EventHandler(this.cmdSetDefaultProfile_Click);
            // 
            // lblCurrentProfile
            // 
            this.lblCurrentProfile.FlatStyle = FlatStyle.System;
            this.lblCurrentProfile.Location = new Point(8, 24);
            this.lblCurrentProfile.Name = "lblCurrentProfile";
            this.lblCurrentProfile.Size = new Size(312, 48);
            this.lblCurrentProfile.TabIndex = 0;
            this.lblCurrentProfile.Text = "The current profile is: ";
            // 
            // grpProfiles
            // 
            this.grpProfiles.AccessibleRole = AccessibleRole.Grouping;
            this.grpProfiles.Controls.Add(this.cmdSaveCurrentProfile);
            this.grpProfiles.Controls.Add(this.cmdLoadProfile);
            this.grpProfiles.Controls.Add(this.cmdRefreshProfiles);
            this.grpProfiles.Controls.Add(this.lvProfiles);
            this.grpProfiles.FlatStyle = FlatStyle.System;
            this.grpProfiles.ForeColor = SystemColors.ControlText;
            this.grpProfiles.Location = new Point(8, 8);
            this.grpProfiles.Name = "grpProfiles";
            this.grpProfiles.Size = new Size(332, 180);
            this.grpProfiles.TabIndex = 2;
            this.grpProfiles.TabStop = false;
            this.grpProfiles.Text = "Profile Selection";
            // 
            // cmdSaveCurrentProfile
            // 
            this.cmdSaveCurrentProfile.FlatStyle = FlatStyle.System;
            this.cmdSaveCurrentProfile.Location = new Point(208, 144);
            this.cmdSaveCurrentProfile.Name = "cmdSaveCurrentProfile";
            this.cmdSaveCurrentProfile.Size = new Size(112, 23);
            this.cmdSaveCurrentProfile.TabIndex = 3;
            this.cmdSaveCurrentProfile.Text = "&Save current profile";
            this.balloonToolTip.SetToolTip(this.cmdSaveCurrentProfile, "Save the current profile settings for usage in the future");
            this.cmdSaveCurrentProfile.Click += new EventHandler(this.cmdSaveCurrentProfile_Click);
            // 
            // cmdLoadProfile
            // 
            this.cmdLoadProfile.Enabled = false;
            this.cmdLoadProfile.FlatStyle = FlatStyle.System;
            this.cmdLoadProfile.Location = new Point(88, 144);
            this.cmdLoadProfile.Name = "cmdLoadProfile";
            this.cmdLoadProfile.Size = new Size(112, 23);
            this.cmdLoadProfile.TabIndex = 2;
            this.cmdLoadProfile.Text = "&Load profile";
            this.balloonToolTip.SetToolTip(this.cmdLoadProfile, "Load selected profile");
            this.cmdLoadProfile.Click += new EventHandler(this.cmdLoadProfile_Click);
            // 
            // cmdRefreshProfiles
            // 
            this.cmdRefreshProfiles.FlatStyle = FlatStyle.System;
            this.cmdRefreshProfiles.Location = new Point(8, 144);
            this.cmdRefreshProfiles.Name = "cmdRefreshProfiles";
            this.cmdRefreshProfiles.TabIndex = 1;
            this.cmdRefreshProfiles.Text = "&Refresh";
            this.balloonToolTip.SetToolTip(this.cmdRefreshProfiles, "Refresh list of profiles");
            this.cmdRefreshProfiles.Click += new EventHandler(this.cmdRefreshProfiles_Click);
            // 
            // lvProfiles
            // 
            this.lvProfiles.Location = new Point(8, 24);
            this.lvProfiles.Name = "lvProfiles";
            this.lvProfiles.Size = new Size(312, 112);
            this.lvProfiles.SmallImageList = this.ilProfiles;
            this.lvProfiles.TabIndex = 0;
            this.balloonToolTip.SetToolTip(this.lvProfiles, "List of profiles in the Profiles folder");
            this.lvProfiles.View = View.List;
            this.lvProfiles.SelectedIndexChanged += new EventHandler(this.lvProfiles_SelectedIndexChanged);
            // 
            // ilProfiles
            // 
            this.ilProfiles.ColorDepth = ColorDepth.Depth32Bit;
            this.ilProfiles.ImageSize = new Size(16, 16);
            this.ilProfiles.ImageStream = ((ImageListStreamer)(resources.GetObject("ilProfiles.ImageStream")));
            this.ilProfiles.TransparentColor = Color.Transparent;
            // 
            // tabEffects
            // 
            this.tabEffects.BackColor = SystemColors.ControlLightLight;
            this.tabEffects.Controls.Add(this.groupBox1);
            this.tabEffects.Location = new Point(4, 25);
            this.tabEffects.Name = "tabEffects";
            this.tabEffects.Size = new Size(352, 283);
            this.tabEffects.TabIndex = 6;
            this.tabEffects.Text = "Effects";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleRole = AccessibleRole.Grouping;
            this.groupBox1.Controls.Add(this.lblEffects);
            this.groupBox1.Controls.Add(this.picBox);
            this.groupBox1.Controls.Add(this.cmdEffectsForm);
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.ForeColor = SystemColors.ControlText;
            this.groupBox1.Location = new Point(8, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(332, 212);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Effects Plugins";
            // 
            // lblEffects
            // 
            this.lblEffects.FlatStyle = FlatStyle.System;
            this.lblEffects.Location = new Point(160, 24);
            this.lblEffects.Name = "lblEffects";
            this.lblEffects.Size = new Size(160, 184);
            this.lblEffects.TabIndex = 2;
            this.lblEffects.Text = "Effects plugins provide extra processing capabilities to quaveria Thumbnailer such as colour correction and enhancement, border drawing, image compositing and more. Click the 'Configure Effects' button to edit the settings for the installed plugins. Remember, more plugins can be downloaded from the quaveria website.";
            // 
            // picBox
            // 
            this.picBox.Image = ((Image)(resources.GetObject("picBox.Image")));
            this.picBox.Location = new Point(8, 24);
            this.picBox.Name = "picBox";
            this.picBox.Size = new Size(152, 144);
            this.picBox.TabIndex = 3;
            this.picBox.TabStop = false;
            // 
            // cmdEffectsForm
            // 
            this.cmdEffectsForm.FlatStyle = FlatStyle.System;
            this.cmdEffectsForm.Location = new Point(8, 176);
            this.cmdEffectsForm.Name = "cmdEffectsForm";
            this.cmdEffectsForm.Size = new Size(144, 23);
            this.cmdEffectsForm.TabIndex = 1;
            this.cmdEffectsForm.Text = "&Configure Effects";
            this.balloonToolTip.SetToolTip(this.cmdEffectsForm, "Edit the effects chain");
            this.cmdEffectsForm.Click += new EventHandler(this.cmdEffectsForm_Click);
            // 
            // tabTemplate
            // 
            this.tabTemplate.BackColor = SystemColors.ControlLightLight;
            this.tabTemplate.Controls.Add(this.grpTemplate);
            this.tabTemplate.Controls.Add(this.grpGalImageOptions);
            this.tabTemplate.Location = new Point(4, 25);
            this.tabTemplate.Name = "tabTemplate";
            this.tabTemplate.Size = new Size(352, 283);
            this.tabTemplate.TabIndex = 2;
            this.tabTemplate.Text = "Gallery";
            // 
            // grpTemplate
            // 
            this.grpTemplate.AccessibleRole = AccessibleRole.Grouping;
            this.grpTemplate.Controls.Add(this.cmdSetGalleryText);
            this.grpTemplate.Controls.Add(this.cmdSelBackground);
            this.grpTemplate.Controls.Add(this.cmdSelectGalleryStyle);
            this.grpTemplate.Controls.Add(this.picTemplate);
            this.grpTemplate.Controls.Add(this.cmdConfigureWebGallery);
            this.grpTemplate.FlatStyle = FlatStyle.System;
            this.grpTemplate.ForeColor = SystemColors.ControlText;
            this.grpTemplate.Location = new Point(8, 120);
            this.grpTemplate.Name = "grpTemplate";
            this.grpTemplate.Size = new Size(332, 152);
            this.grpTemplate.TabIndex = 3;
            this.grpTemplate.TabStop = false;
            this.grpTemplate.Text = "Web Pages Options";
            // 
            // cmdSetGalleryText
            // 
            this.cmdSetGalleryText.FlatStyle = FlatStyle.System;
            this.cmdSetGalleryText.Location = new Point(16, 53);
            this.cmdSetGalleryText.Name = "cmdSetGalleryText";
            this.cmdSetGalleryText.Size = new Size(144, 24);
            this.cmdSetGalleryText.TabIndex = 6;
            this.cmdSetGalleryText.Text = "Set &Gallery Text";
            this.balloonToolTip.SetToolTip(this.cmdSetGalleryText, "Configure the web gallery text to your liking (page titles, captions etc)");
            this.cmdSetGalleryText.Click += new EventHandler(this.cmdSetGalleryText_Click);
            // 
            // cmdSelBackground
            // 
            this.cmdSelBackground.FlatStyle = FlatStyle.System;
            this.cmdSelBackground.Location = new Point(16, 82);
            this.cmdSelBackground.Name = "cmdSelBackground";
            this.cmdSelBackground.Size = new Size(144, 23);
            this.cmdSelBackground.TabIndex = 7;
            this.cmdSelBackground.Text = "&Configure Background";
            this.balloonToolTip.SetToolTip(this.cmdSelBackground, "Select the page background colour and or specify a background image for the gallery");
            this.cmdSelBackground.Click += new EventHandler(this.cmdSelBackground_Click);
            // 
            // cmdSelectGalleryStyle
            // 
            this.cmdSelectGalleryStyle.FlatStyle = FlatStyle.System;
            this.cmdSelectGalleryStyle.Location = new Point(16, 110);
            this.cmdSelectGalleryStyle.Name = "cmdSelectGalleryStyle";
            this.cmdSelectGalleryStyle.Size = new Size(144, 23);
            this.cmdSelectGalleryStyle.TabIndex = 8;
            this.cmdSelectGalleryStyle.Text = "Select Base Template";
            this.balloonToolTip.SetToolTip(this.cmdSelectGalleryStyle, "Select a different base template style (advanced)");
            this.cmdSelectGalleryStyle.Click += new EventHandler(this.cmdSelectGalleryStyle_Click);
            // 
            // picTemplate
            // 
            this.picTemplate.Image = ((Image)(resources.GetObject("picTemplate.Image")));
            this.picTemplate.Location = new Point(168, 24);
            this.picTemplate.Name = "picTemplate";
            this.picTemplate.Size = new Size(150, 109);
            this.picTemplate.TabIndex = 1;
            this.picTemplate.TabStop = false;
            // 
            // cmdConfigureWebGallery
            // 
            this.cmdConfigureWebGallery.FlatStyle = FlatStyle.System;
            this.cmdConfigureWebGallery.Location = new Point(16, 24);
            this.cmdConfigureWebGallery.Name = "cmdConfigureWebGallery";
            this.cmdConfigureWebGallery.Size = new Size(144, 24);
            this.cmdConfigureWebGallery.TabIndex = 5;
            this.cmdConfigureWebGallery.Text = "&Configure Table";
            this.balloonToolTip.SetToolTip(this.cmdConfigureWebGallery, "Specify the layout of thumbnails on the gallery pages (rows and columns)");
            this.cmdConfigureWebGallery.Click += new EventHandler(this.cmdConfigureWebGallery_Click);
            // 
            // grpGalImageOptions
            // 
            this.grpGalImageOptions.AccessibleRole = AccessibleRole.Grouping;
            this.grpGalImageOptions.Controls.Add(this.radGalleryCrop);
            this.grpGalImageOptions.Controls.Add(this.radGalleryHeight);
            this.grpGalImageOptions.Controls.Add(this.radGalleryWidth);
            this.grpGalImageOptions.Controls.Add(this.lblGalImageSize);
            this.grpGalImageOptions.Controls.Add(this.lblGalSizePx);
            this.grpGalImageOptions.Controls.Add(this.label6);
            this.grpGalImageOptions.Controls.Add(this.txtGalImageY);
            this.grpGalImageOptions.Controls.Add(this.txtGalImageX);
            this.grpGalImageOptions.Controls.Add(this.chkApplyPluginsGal);
            this.grpGalImageOptions.Controls.Add(this.chkDoGalImages);
            this.grpGalImageOptions.FlatStyle = FlatStyle.System;
            this.grpGalImageOptions.ForeColor = SystemColors.ControlText;
            this.grpGalImageOptions.Location = new Point(8, 8);
            this.grpGalImageOptions.Name = "grpGalImageOptions";
            this.grpGalImageOptions.Size = new Size(332, 104);
            this.grpGalImageOptions.TabIndex = 2;
            this.grpGalImageOptions.TabStop = false;
            this.grpGalImageOptions.Text = "Gallery Image Options";
            // 
            // radGalleryCrop
            // 
            this.radGalleryCrop.FlatStyle = FlatStyle.System;
            this.radGalleryCrop.Location = new Point(208, 52);
            this.radGalleryCrop.Name = "radGalleryCrop";
            this.radGalleryCrop.Size = new Size(104, 15);
            this.radGalleryCrop.TabIndex = 17;
            this.radGalleryCrop.Text = "&Crop";
            this.balloonToolTip.SetToolTip(this.radGalleryCrop, "Crop the image to fill the target size. This achieves a Zoom-To-Fit effect.");
            this.radGalleryCrop.CheckedChanged += new EventHandler(this.radGalleryCrop_CheckedChanged);
            // 
            // radGalleryHeight
            // 
            this.radGalleryHeight.FlatStyle = FlatStyle.System;
            this.radGalleryHeight.Location = new Point(208, 36);
            this.radGalleryHeight.Name = "radGalleryHeight";
            this.radGalleryHeight.Size = new Size(104, 15);
            this.radGalleryHeight.TabIndex = 16;
            this.radGalleryHeight.Text = "Scale to &Height";
            this.balloonToolTip.SetToolTip(this.radGalleryHeight, "Scale the image to a specified Height. Aspect is maintained. Width is dynamic.");
            this.radGalleryHeight.CheckedChanged += new EventHandler(this.radGalleryHeight_CheckedChanged);
            // 
            // radGalleryWidth
            // 
            this.radGalleryWidth.FlatStyle = FlatStyle.System;
            this.radGalleryWidth.Location = new Point(208, 20);
            this.radGalleryWidth.Name = "radGalleryWidth";
            this.radGalleryWidth.Size = new Size(104, 15);
            this.radGalleryWidth.TabIndex = 15;
            this.radGalleryWidth.Text = "Scale to &Width";
            this.balloonToolTip.SetToolTip(this.radGalleryWidth, "Scale the image to a specified Width. Aspect is maintained. Height is dynamic.");
            this.radGalleryWidth.CheckedChanged += new EventHandler(this.radGalleryWidth_CheckedChanged);
            // 
            // lblGalImageSize
            // 
            this.lblGalImageSize.FlatStyle = FlatStyle.System;
            this.lblGalImageSize.Location = new Point(16, 75);
            this.lblGalImageSize.Name = "lblGalImageSize";
            this.lblGalImageSize.Size = new Size(136, 19);
            this.lblGalImageSize.TabIndex = 14;
            this.lblGalImageSize.Text = "Gallery image target size:";
            // 
            // lblGalSizePx
            // 
            this.lblGalSizePx.AccessibleRole = AccessibleRole.StaticText;
            this.lblGalSizePx.ForeColor = SystemColors.ControlText;
            this.lblGalSizePx.Location = new Point(296, 76);
            this.lblGalSizePx.Name = "lblGalSizePx";
            this.lblGalSizePx.Size = new Size(32, 16);
            this.lblGalSizePx.TabIndex = 13;
            this.lblGalSizePx.Text = "px";
            this.lblGalSizePx.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.ForeColor = SystemColors.ControlText;
            this.label6.Location = new Point(216, 76);
            this.label6.Name = "label6";
            this.label6.Size = new Size(12, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "x";
            // 
            // txtGalImageY
            // 
            this.txtGalImageY.AccessibleRole = AccessibleRole.Text;
            this.txtGalImageY.Enabled = false;
            this.txtGalImageY.ForeColor = SystemColors.ControlText;
            this.txtGalImageY.Location = new Point(232, 74);
            this.txtGalImageY.MaxLength = 4;
            this.txtGalImageY.Name = "txtGalImageY";
            this.txtGalImageY.Size = new Size(60, 20);
            this.txtGalImageY.TabIndex = 4;
            this.txtGalImageY.Text = "";
            this.txtGalImageY.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtGalImageY, "Height of gallery images (pixels)");
            this.txtGalImageY.Validating += new CancelEventHandler(this.txtGalImageY_Validating);
            // 
            // txtGalImageX
            // 
            this.txtGalImageX.AccessibleRole = AccessibleRole.Text;
            this.txtGalImageX.Enabled = false;
            this.txtGalImageX.ForeColor = SystemColors.ControlText;
            this.txtGalImageX.Location = new Point(152, 74);
            this.txtGalImageX.MaxLength = 4;
            this.txtGalImageX.Name = "txtGalImageX";
            this.txtGalImageX.Size = new Size(60, 20);
            this.txtGalImageX.TabIndex = 3;
            this.txtGalImageX.Text = "";
            this.txtGalImageX.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtGalImageX, "Width of gallery images (pixels)");
            this.txtGalImageX.Validating += new CancelEventHandler(this.txtGalImageX_Validating);
            // 
            // chkApplyPluginsGal
            // 
            this.chkApplyPluginsGal.AccessibleRole = AccessibleRole.CheckButton;
            this.chkApplyPluginsGal.FlatStyle = FlatStyle.System;
            this.chkApplyPluginsGal.Location = new Point(16, 45);
            this.chkApplyPluginsGal.Name = "chkApplyPluginsGal";
            this.chkApplyPluginsGal.Size = new Size(176, 24);
            this.chkApplyPluginsGal.TabIndex = 1;
            this.chkApplyPluginsGal.Text = "&Apply plugins to gallery images";
            this.balloonToolTip.SetToolTip(this.chkApplyPluginsGal, "If checked, the configured effects plugins will be applied to the full size gallery image.");
            // 
            // chkDoGalImages
            // 
            this.chkDoGalImages.FlatStyle = FlatStyle.System;
            this.chkDoGalImages.Location = new Point(16, 21);
            this.chkDoGalImages.Name = "chkDoGalImages";
            this.chkDoGalImages.Size = new Size(160, 24);
            this.chkDoGalImages.TabIndex = 0;
            this.chkDoGalImages.Text = "&Process gallery images";
            this.balloonToolTip.SetToolTip(this.chkDoGalImages, "If checked, full size gallery images will be processed using the settings below, otherwise they will be straight copies of the source files.");
            this.chkDoGalImages.CheckedChanged += new EventHandler(this.chkDoGalImages_CheckedChanged);
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.BackColor = SystemColors.ControlLightLight;
            this.tabAdvanced.Controls.Add(this.groupBox2);
            this.tabAdvanced.Controls.Add(this.grpAbout);
            this.tabAdvanced.Controls.Add(this.grpExpertOptions);
            this.tabAdvanced.Location = new Point(4, 25);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Size = new Size(352, 283);
            this.tabAdvanced.TabIndex = 5;
            this.tabAdvanced.Text = "Advanced";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkAutoRotate);
            this.groupBox2.Controls.Add(this.chkRemoveExif);
            this.groupBox2.FlatStyle = FlatStyle.System;
            this.groupBox2.Location = new Point(8, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(332, 76);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "EXIF Tagging Options";
            // 
            // chkAutoRotate
            // 
            this.chkAutoRotate.FlatStyle = FlatStyle.System;
            this.chkAutoRotate.Location = new Point(16, 44);
            this.chkAutoRotate.Name = "chkAutoRotate";
            this.chkAutoRotate.Size = new Size(296, 24);
            this.chkAutoRotate.TabIndex = 1;
            this.chkAutoRotate.Text = "&Auto rotate thumbs based on EXIF orientation tags";
            this.balloonToolTip.SetToolTip(this.chkAutoRotate, "If your camera has an orientation sensor, auto rotate thumbnails so they are the correct way up automatically");
            // 
            // chkRemoveExif
            // 
            this.chkRemoveExif.FlatStyle = FlatStyle.System;
            this.chkRemoveExif.Location = new Point(16, 20);
            this.chkRemoveExif.Name = "chkRemoveExif";
            this.chkRemoveExif.Size = new Size(296, 24);
            this.chkRemoveExif.TabIndex = 0;
            this.chkRemoveExif.Text = "Remove E&XIF tags from thumbs less than 300x300px";
            this.balloonToolTip.SetToolTip(this.chkRemoveExif, "If checked, EXIF data will not be copied from the source image to the thumbnail, if thumbnail is small.");
            // 
            // grpAbout
            // 
            this.grpAbout.AccessibleRole = AccessibleRole.Grouping;
            this.grpAbout.Controls.Add(this.linkWebsite);
            this.grpAbout.Controls.Add(this.cmdAbout);
            this.grpAbout.FlatStyle = FlatStyle.System;
            this.grpAbout.ForeColor = SystemColors.ControlText;
            this.grpAbout.Location = new Point(8, 210);
            this.grpAbout.Name = "grpAbout";
            this.grpAbout.Size = new Size(332, 64);
            this.grpAbout.TabIndex = 3;
            this.grpAbout.TabStop = false;
            this.grpAbout.Text = "About";
            // 
            // linkWebsite
            // 
            this.linkWebsite.FlatStyle = FlatStyle.System;
            this.linkWebsite.Location = new Point(176, 29);
            this.linkWebsite.Name = "linkWebsite";
            this.linkWebsite.Size = new Size(136, 15);
            this.linkWebsite.TabIndex = 6;
            this.linkWebsite.TabStop = true;
            this.linkWebsite.Text = "Click to visit our website";
            this.linkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkWebsite_LinkClicked);
            // 
            // cmdAbout
            // 
            this.cmdAbout.FlatStyle = FlatStyle.System;
            this.cmdAbout.Location = new Point(16, 24);
            this.cmdAbout.Name = "cmdAbout";
            this.cmdAbout.Size = new Size(144, 24);
            this.cmdAbout.TabIndex = 5;
            this.cmdAbout.Text = "&About quaveria Thumbnailer";
            this.cmdAbout.Click += new EventHandler(this.cmdAbout_Click);
            // 
            // grpExpertOptions
            // 
            this.grpExpertOptions.AccessibleRole = AccessibleRole.Grouping;
            this.grpExpertOptions.Controls.Add(this.chkOpenDestination);
            this.grpExpertOptions.Controls.Add(this.lblDpi);
            this.grpExpertOptions.Controls.Add(this.lblDpiX);
            this.grpExpertOptions.Controls.Add(this.txtDPIh);
            this.grpExpertOptions.Controls.Add(this.txtDPIw);
            this.grpExpertOptions.Controls.Add(this.chkForceRes);
            this.grpExpertOptions.Controls.Add(this.chkErrorDialog);
            this.grpExpertOptions.Controls.Add(this.chkIgnoreErrors);
            this.grpExpertOptions.FlatStyle = FlatStyle.System;
            this.grpExpertOptions.ForeColor = SystemColors.ControlText;
            this.grpExpertOptions.Location = new Point(8, 8);
            this.grpExpertOptions.Name = "grpExpertOptions";
            this.grpExpertOptions.Size = new Size(332, 120);
            this.grpExpertOptions.TabIndex = 1;
            this.grpExpertOptions.TabStop = false;
            this.grpExpertOptions.Text = "Expert Options";
            // 
            // chkOpenDestination
            // 
            this.chkOpenDestination.AccessibleRole = AccessibleRole.CheckButton;
            this.chkOpenDestination.FlatStyle = FlatStyle.System;
            this.chkOpenDestination.Location = new Point(16, 89);
            this.chkOpenDestination.Name = "chkOpenDestination";
            this.chkOpenDestination.Size = new Size(304, 24);
            this.chkOpenDestination.TabIndex = 14;
            this.chkOpenDestination.Text = "Open &destination folder after creation of thumbnails";
            this.balloonToolTip.SetToolTip(this.chkOpenDestination, "If checked, the destination folder will be opened after processing, allowing you to see the thumbnails immediately.");
            // 
            // lblDpi
            // 
            this.lblDpi.AccessibleRole = AccessibleRole.StaticText;
            this.lblDpi.ForeColor = SystemColors.ControlText;
            this.lblDpi.Location = new Point(288, 71);
            this.lblDpi.Name = "lblDpi";
            this.lblDpi.Size = new Size(32, 16);
            this.lblDpi.TabIndex = 13;
            this.lblDpi.Text = "dpi";
            this.lblDpi.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDpiX
            // 
            this.lblDpiX.ForeColor = SystemColors.ControlText;
            this.lblDpiX.Location = new Point(208, 71);
            this.lblDpiX.Name = "lblDpiX";
            this.lblDpiX.Size = new Size(12, 16);
            this.lblDpiX.TabIndex = 10;
            this.lblDpiX.Text = "x";
            // 
            // txtDPIh
            // 
            this.txtDPIh.AccessibleRole = AccessibleRole.Text;
            this.txtDPIh.Enabled = false;
            this.txtDPIh.ForeColor = SystemColors.ControlText;
            this.txtDPIh.Location = new Point(224, 69);
            this.txtDPIh.MaxLength = 5;
            this.txtDPIh.Name = "txtDPIh";
            this.txtDPIh.Size = new Size(60, 20);
            this.txtDPIh.TabIndex = 4;
            this.txtDPIh.Text = "";
            this.txtDPIh.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtDPIh, "Vertical resolution (dpi)");
            this.txtDPIh.Validating += new CancelEventHandler(this.txtDPIh_Validating);
            // 
            // txtDPIw
            // 
            this.txtDPIw.AccessibleRole = AccessibleRole.Text;
            this.txtDPIw.Enabled = false;
            this.txtDPIw.ForeColor = SystemColors.ControlText;
            this.txtDPIw.Location = new Point(144, 69);
            this.txtDPIw.MaxLength = 5;
            this.txtDPIw.Name = "txtDPIw";
            this.txtDPIw.Size = new Size(60, 20);
            this.txtDPIw.TabIndex = 3;
            this.txtDPIw.Text = "";
            this.txtDPIw.TextAlign = HorizontalAlignment.Center;
            this.balloonToolTip.SetToolTip(this.txtDPIw, "Horizontal resolution (dpi)");
            this.txtDPIw.Validating += new CancelEventHandler(this.txtDPIw_Validating);
            // 
            // chkForceRes
            // 
            this.chkForceRes.AccessibleRole = AccessibleRole.CheckButton;
            this.chkForceRes.FlatStyle = FlatStyle.System;
            this.chkForceRes.Location = new Point(16, 67);
            this.chkForceRes.Name = "chkForceRes";
            this.chkForceRes.Size = new Size(128, 24);
            this.chkForceRes.TabIndex = 2;
            this.chkForceRes.Text = "Force &resolution to";
            this.balloonToolTip.SetToolTip(this.chkForceRes, "Forces an override of the resolution metadata (dpi) stored in the source images. Use this to ensure your fonts appear the correct size on all your thumbnails.");
            this.chkForceRes.CheckedChanged += new EventHandler(this.chkForceRes_CheckedChanged);
            // 
            // chkErrorDialog
            // 
            this.chkErrorDialog.AccessibleRole = AccessibleRole.CheckButton;
            this.chkErrorDialog.FlatStyle = FlatStyle.System;
            this.chkErrorDialog.Location = new Point(16, 45);
            this.chkErrorDialog.Name = "chkErrorDialog";
            this.chkErrorDialog.Size = new Size(224, 24);
            this.chkErrorDialog.TabIndex = 1;
            this.chkErrorDialog.Text = "Always show &log after processing";
            this.balloonToolTip.SetToolTip(this.chkErrorDialog, "Shows the log of errors, even if there were not any");
            // 
            // chkIgnoreErrors
            // 
            this.chkIgnoreErrors.FlatStyle = FlatStyle.System;
            this.chkIgnoreErrors.Location = new Point(16, 21);
            this.chkIgnoreErrors.Name = "chkIgnoreErrors";
            this.chkIgnoreErrors.Size = new Size(224, 24);
            this.chkIgnoreErrors.TabIndex = 0;
            this.chkIgnoreErrors.Text = "Ignore &errors during batch processing";
            this.balloonToolTip.SetToolTip(this.chkIgnoreErrors, "If this option is not enabled, the batch processing of images will abort on the first error and an error description will be shown. Enable this to process a directory containing broken files.");
            // 
            // tabServer
            // 
            this.tabServer.BackColor = SystemColors.ControlLightLight;
            this.tabServer.Controls.Add(this.grpFTP);
            this.tabServer.Location = new Point(4, 25);
            this.tabServer.Name = "tabServer";
            this.tabServer.Size = new Size(352, 283);
            this.tabServer.TabIndex = 3;
            this.tabServer.Text = "FTP";
            // 
            // grpFTP
            // 
            this.grpFTP.AccessibleRole = AccessibleRole.Grouping;
            this.grpFTP.Controls.Add(this.lblFtp);
            this.grpFTP.Controls.Add(this.cmdFtpTest);
            this.grpFTP.Controls.Add(this.lblFtpPath);
            this.grpFTP.Controls.Add(this.txtFtpPath);
            this.grpFTP.Controls.Add(this.label5);
            this.grpFTP.Controls.Add(this.txtFtpPort);
            this.grpFTP.Controls.Add(this.txtFtpPass2);
            this.grpFTP.Controls.Add(this.lblFtpPassConfirm);
            this.grpFTP.Controls.Add(this.txtFtpPass1);
            this.grpFTP.Controls.Add(this.lblFtpPass);
            this.grpFTP.Controls.Add(this.txtFtpUsername);
            this.grpFTP.Controls.Add(this.lblUsername);
            this.grpFTP.Controls.Add(this.lblFTPserver);
            this.grpFTP.Controls.Add(this.txtFtpServer);
            this.grpFTP.Controls.Add(this.chkFtpEnabled);
            this.grpFTP.FlatStyle = FlatStyle.System;
            this.grpFTP.ForeColor = SystemColors.ControlText;
            this.grpFTP.Location = new Point(8, 8);
            this.grpFTP.Name = "grpFTP";
            this.grpFTP.Size = new Size(332, 256);
            this.grpFTP.TabIndex = 2;
            this.grpFTP.TabStop = false;
            this.grpFTP.Text = "FTP Upload Options";
            // 
            // lblFtp
            // 
            this.lblFtp.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFtp.ForeColor = Color.RoyalBlue;
            this.lblFtp.Location = new Point(13, 226);
            this.lblFtp.Name = "lblFtp";
            this.lblFtp.Size = new Size(204, 16);
            this.lblFtp.TabIndex = 13;
            // 
            // cmdFtpTest
            // 
            this.cmdFtpTest.FlatStyle = FlatStyle.System;
            this.cmdFtpTest.Location = new Point(225, 222);
            this.cmdFtpTest.Name = "cmdFtpTest";
            this.cmdFtpTest.Size = new Size(84, 25);
            this.cmdFtpTest.TabIndex = 7;
            this.cmdFtpTest.Text = "&Test";
            this.balloonToolTip.SetToolTip(this.cmdFtpTest, "Test the current FTP settings");
            this.cmdFtpTest.Click += new EventHandler(this.cmdFtpTest_Click);
            // 
            // lblFtpPath
            // 
            this.lblFtpPath.Location = new Point(13, 195);
            this.lblFtpPath.Name = "lblFtpPath";
            this.lblFtpPath.Size = new Size(80, 16);
            this.lblFtpPath.TabIndex = 12;
            this.lblFtpPath.Text = "Remote Path:";
            // 
            // txtFtpPath
            // 
            this.txtFtpPath.Location = new Point(93, 193);
            this.txtFtpPath.MaxLength = 1024;
            this.txtFtpPath.Name = "txtFtpPath";
            this.txtFtpPath.Size = new Size(216, 20);
            this.txtFtpPath.TabIndex = 6;
            this.txtFtpPath.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpPath, "The remote path on the FTP server you want to upload files to");
            this.txtFtpPath.Validating += new CancelEventHandler(this.txtFtpPath_Validating);
            // 
            // label5
            // 
            this.label5.Location = new Point(45, 83);
            this.label5.Name = "label5";
            this.label5.Size = new Size(32, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Port:";
            // 
            // txtFtpPort
            // 
            this.txtFtpPort.Location = new Point(93, 81);
            this.txtFtpPort.MaxLength = 5;
            this.txtFtpPort.Name = "txtFtpPort";
            this.txtFtpPort.Size = new Size(56, 20);
            this.txtFtpPort.TabIndex = 2;
            this.txtFtpPort.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpPort, "The port the FTP server is running on (default 21)");
            this.txtFtpPort.Validating += new CancelEventHandler(this.txtFtpPort_Validating);
            // 
            // txtFtpPass2
            // 
            this.txtFtpPass2.Location = new Point(93, 161);
            this.txtFtpPass2.MaxLength = 256;
            this.txtFtpPass2.Name = "txtFtpPass2";
            this.txtFtpPass2.PasswordChar = '●';
            this.txtFtpPass2.Size = new Size(120, 20);
            this.txtFtpPass2.TabIndex = 5;
            this.txtFtpPass2.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpPass2, "Confirm your FTP account password");
            // 
            // lblFtpPassConfirm
            // 
            this.lblFtpPassConfirm.Location = new Point(13, 163);
            this.lblFtpPassConfirm.Name = "lblFtpPassConfirm";
            this.lblFtpPassConfirm.Size = new Size(64, 16);
            this.lblFtpPassConfirm.TabIndex = 7;
            this.lblFtpPassConfirm.Text = "Confirm:";
            // 
            // txtFtpPass1
            // 
            this.txtFtpPass1.Location = new Point(93, 137);
            this.txtFtpPass1.MaxLength = 256;
            this.txtFtpPass1.Name = "txtFtpPass1";
            this.txtFtpPass1.PasswordChar = '●';
            this.txtFtpPass1.Size = new Size(120, 20);
            this.txtFtpPass1.TabIndex = 4;
            this.txtFtpPass1.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpPass1, "Your FTP account password");
            // 
            // lblFtpPass
            // 
            this.lblFtpPass.Location = new Point(13, 139);
            this.lblFtpPass.Name = "lblFtpPass";
            this.lblFtpPass.Size = new Size(64, 16);
            this.lblFtpPass.TabIndex = 5;
            this.lblFtpPass.Text = "Password:";
            // 
            // txtFtpUsername
            // 
            this.txtFtpUsername.Location = new Point(93, 113);
            this.txtFtpUsername.MaxLength = 256;
            this.txtFtpUsername.Name = "txtFtpUsername";
            this.txtFtpUsername.Size = new Size(120, 20);
            this.txtFtpUsername.TabIndex = 3;
            this.txtFtpUsername.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpUsername, "Your FTP account username");
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new Point(13, 115);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(72, 16);
            this.lblUsername.TabIndex = 3;
            this.lblUsername.Text = "Username:";
            // 
            // lblFTPserver
            // 
            this.lblFTPserver.Location = new Point(13, 59);
            this.lblFTPserver.Name = "lblFTPserver";
            this.lblFTPserver.Size = new Size(64, 16);
            this.lblFTPserver.TabIndex = 2;
            this.lblFTPserver.Text = "FTP Server:";
            // 
            // txtFtpServer
            // 
            this.txtFtpServer.Location = new Point(93, 57);
            this.txtFtpServer.MaxLength = 256;
            this.txtFtpServer.Name = "txtFtpServer";
            this.txtFtpServer.Size = new Size(120, 20);
            this.txtFtpServer.TabIndex = 1;
            this.txtFtpServer.Text = "";
            this.balloonToolTip.SetToolTip(this.txtFtpServer, "The FTP server DNS name or IP address");
            // 
            // chkFtpEnabled
            // 
            this.chkFtpEnabled.FlatStyle = FlatStyle.System;
            this.chkFtpEnabled.Location = new Point(16, 21);
            this.chkFtpEnabled.Name = "chkFtpEnabled";
            this.chkFtpEnabled.Size = new Size(208, 24);
            this.chkFtpEnabled.TabIndex = 0;
            this.chkFtpEnabled.Text = "Enable FTP upload after generation";
            this.balloonToolTip.SetToolTip(this.chkFtpEnabled, "Select this to enable FTP upload of the generated files");
            this.chkFtpEnabled.CheckedChanged += new EventHandler(this.chkFtpEnabled_CheckedChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleRole = AccessibleRole.PushButton;
            this.cmdOK.FlatStyle = FlatStyle.System;
            this.cmdOK.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new Point(288, 328);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(80, 28);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.balloonToolTip.SetToolTip(this.cmdOK, "Save options and close this dialogue");
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleRole = AccessibleRole.PushButton;
            this.cmdCancel.CausesValidation = false;
            this.cmdCancel.FlatStyle = FlatStyle.System;
            this.cmdCancel.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new Point(200, 328);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(80, 28);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Cancel";
            this.balloonToolTip.SetToolTip(this.cmdCancel, "Close the dialogue without saving changes");
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // errProv
            // 
            this.errProv.BlinkRate = 150;
            this.errProv.ContainerControl = this;
            // 
            // colourDialog
            // 
            this.colourDialog.AnyColor = true;
            this.colourDialog.FullOpen = true;
            // 
            // saveProfileDialog
            // 
            this.saveProfileDialog.Title = "Save current profile";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(378, 364);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tabs);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new EventHandler(this.frmOptions_Load);
            this.tabs.ResumeLayout(false);
            this.tabFormat.ResumeLayout(false);
            this.grpSave.ResumeLayout(false);
            ((ISupportInitialize)(this.QualityTrackBar)).EndInit();
            this.grpResize.ResumeLayout(false);
            this.tabFilename.ResumeLayout(false);
            this.grpExamples.ResumeLayout(false);
            this.grpFilename.ResumeLayout(false);
            this.tabProfiles.ResumeLayout(false);
            this.grpSelectedProfile.ResumeLayout(false);
            this.grpProfiles.ResumeLayout(false);
            this.tabEffects.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabTemplate.ResumeLayout(false);
            this.grpTemplate.ResumeLayout(false);
            this.grpGalImageOptions.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.grpAbout.ResumeLayout(false);
            this.grpExpertOptions.ResumeLayout(false);
            this.tabServer.ResumeLayout(false);
            this.grpFTP.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private Button cmdOK;
        private Button cmdCancel;
        private TabControl tabs;
        private TabPage tabFormat;
        private TabPage tabProfiles;
        private TabPage tabTemplate;
        private TabPage tabServer;
        private GroupBox grpResize;
        private TextBox txtWidth;
        private TextBox txtHeight;
        private Label lblX;
        private Label lblTargetSize;
        private RadioButton radStretch;
        private RadioButton radCrop;
        private ErrorProvider errProv;
        private GroupBox grpSave;
        /// <summary>
        /// Created in InitialiseCombos rather than here by the designer, so it exists only after
        /// InitialiseForm has run.
        /// </summary>
        private ImageComboBox imageFormatBox;
        private TrackBar QualityTrackBar;
        private PictureBox PreviewPictureBox;
        private Label label1;
        private Label QualityValueLabel;
        private Label SizeLabel;
        private Label lblQuality;
        private TabPage tabFilename;
        private GroupBox grpFilename;
        private RadioButton radPrefix;
        private RadioButton radSuffix;
        private RadioButton radNumeric;
        private RadioButton radCopy;
        private TextBox txtPrefix;
        private TextBox txtSuffix;
        private Label label2;
        private Label label3;
        private GroupBox grpExamples;
        private Label lblSuffixName;
        private Label lblSuffixLabel;
        private Label lblSuffixDemo;
        private Label lblPrefixName;
        private Label lblPrefixLabel;
        private Label lblPrefixDemo;
        private Label lblNumericDemo;
        private Label lblNumericLabel;
        private Label lblNumericName;
        private Label label4;
        private ResizeComboBox resizeTypeBox;
        /// <summary>
        /// Shows the opposite of SaveFormat.UseOcttreeGif.
        /// </summary>
        private CheckBox chkWebsafe;
        private CheckBox chkOverwrite;
        private CheckBox chkOctreePNG;
        private TabPage tabAdvanced;
        private GroupBox grpExpertOptions;
        private CheckBox chkIgnoreErrors;
        private CheckBox chkErrorDialog;
        private RadioButton radScale;
        private ColorDialog colourDialog;
        private Button cmdFillColour;
        private RadioButton radScaleWidth;
        private RadioButton radScaleHeight;
        private Label lblPixels;
        private GroupBox grpProfiles;
        private ImageList ilProfiles;
        private ListView lvProfiles;
        private Button cmdRefreshProfiles;
        private Button cmdLoadProfile;
        private Button cmdSaveCurrentProfile;
        private GroupBox grpSelectedProfile;
        private Label lblCurrentProfile;
        private Button cmdSetDefaultProfile;
        private SaveFileDialog saveProfileDialog;
        private GroupBox grpAbout;
        private Button cmdAbout;
        private LinkLabel linkWebsite;
        private TabPage tabEffects;
        private CheckBox chkForceRes;
        private Label lblDpi;
        private Label lblDpiX;
        private TextBox txtDPIh;
        private TextBox txtDPIw;
        private GroupBox groupBox1;
        private Button cmdEffectsForm;
        private CheckBox chkOpenDestination;
        private BalloonToolTip balloonToolTip;
        private GroupBox groupBox2;
        private CheckBox chkAutoRotate;
        private CheckBox chkRemoveExif;
        private Label lblEffects;
        private GroupBox grpGalImageOptions;
        private Label lblGalSizePx;
        private Label label6;
        private CheckBox chkApplyPluginsGal;
        private CheckBox chkDoGalImages;
        private Label lblGalImageSize;
        private TextBox txtGalImageY;
        private TextBox txtGalImageX;
        private GroupBox grpTemplate;
        private PictureBox picBox;
        private Button cmdConfigureWebGallery;
        private PictureBox picTemplate;
        private Button cmdSelectGalleryStyle;
        private Button cmdSelBackground;
        private Button cmdSetGalleryText;
        private RadioButton radGalleryWidth;
        private RadioButton radGalleryHeight;
        private RadioButton radGalleryCrop;
        private GroupBox grpFTP;
        private CheckBox chkFtpEnabled;
        private TextBox txtFtpServer;
        private Label lblFTPserver;
        private Label lblUsername;
        private TextBox txtFtpUsername;
        private Label lblFtpPass;
        private TextBox txtFtpPass1;
        private TextBox txtFtpPass2;
        private Label lblFtpPassConfirm;
        private Label label5;
        private TextBox txtFtpPort;
        private TextBox txtFtpPath;
        private Label lblFtpPath;
        private Button cmdFtpTest;
        private Label lblFtp;
        /// <summary>
        /// Owns components created with it, such as ilProfiles and balloonToolTip, which Dispose
        /// releases.
        /// </summary>
        IContainer components = null;
        /// <summary>
        /// The working copy every tab edits. It is replaced by a fresh clone after a profile load
        /// and copied into Globals.CurrentProfile only by SaveOptionsGlobally.
        /// </summary>
        Profile _EditProfile = null;
        /// <summary>
        /// DrawPreviewImage disposes each replaced preview image except this one, which stays the
        /// source for every re-encode.
        /// </summary>
        Bitmap _OriginalPreview = null;
        /// <summary>
        /// Cached so DrawPreviewImage builds a new ImageFormat only when the selected format's GUID
        /// changes.
        /// </summary>
        System.Drawing.Imaging.ImageFormat _CurrentPreviewFormat = null;
    }
}
