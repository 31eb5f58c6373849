/*
 * Lets the user pick the base HTML template of the gallery from the files in the Templates folder.
 * OK stores the chosen file's name in the profile's HtmlInfo; Cancel changes nothing. The caller
 * sets the Icon and BackgroundImage.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// Base template chooser.
	/// </summary>
	public class frmBaseTemplate : DoubleBufferForm
	{
		private System.Windows.Forms.GroupBox grpTemplates;
		private System.Windows.Forms.ListBox lstTemplates;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// The profile is edited in place; OK writes straight into its HtmlInfo.
		/// </summary>
		private Profile _EditProfile;

		/// <summary>
		/// Initializes a new instance of the frmBaseTemplate class.
		/// </summary>
		/// <param name="profile">The profile whose template is chosen</param>
		internal frmBaseTemplate(Profile profile)
		{
			InitializeComponent();
			this._EditProfile = profile;
			try
			{
				// The pattern matches both .htm and .html names, and only the bare file name is
				// listed and later stored.
				foreach (FileInfo fi in new DirectoryInfo(HtmlGenerator.TEMPLATE_DIRECTORY).GetFiles("*.htm*"))
				{
					this.lstTemplates.Items.Add(fi.Name);
				}
			}
			catch (Exception ex)
			{
				// On failure the box still opens, with whatever names were read before the error.
				Functions.ErrorBox("I couldn't read the templates folder", ex.Message);
			}
			// If the stored name is not among the listed files, nothing is selected.
			this.lstTemplates.SelectedItem = profile.HtmlInfo.TemplateFile;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.grpTemplates = new System.Windows.Forms.GroupBox();
			this.lstTemplates = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.grpTemplates.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpTemplates
			// 
			this.grpTemplates.BackColor = System.Drawing.Color.Transparent;
			this.grpTemplates.Controls.Add(this.lstTemplates);
			this.grpTemplates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTemplates.Location = new System.Drawing.Point(8, 8);
			this.grpTemplates.Name = "grpTemplates";
			this.grpTemplates.Size = new System.Drawing.Size(272, 152);
			this.grpTemplates.TabIndex = 0;
			this.grpTemplates.TabStop = false;
			this.grpTemplates.Text = "Base Template";
			// 
			// lstTemplates
			// 
			this.lstTemplates.Location = new System.Drawing.Point(16, 24);
			this.lstTemplates.Name = "lstTemplates";
			this.lstTemplates.Size = new System.Drawing.Size(240, 108);
			this.lstTemplates.TabIndex = 0;
			this.lstTemplates.DoubleClick += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(200, 168);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(112, 168);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			// 
			// frmBaseTemplate
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(288, 200);
			this.Controls.Add(this.grpTemplates);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmBaseTemplate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select a different base template style";
			this.grpTemplates.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Handles both the OK button and a double-click on the list.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, OK still closes but leaves TemplateFile as it was.
			if (this.lstTemplates.SelectedItem != null)
			{
				this._EditProfile.HtmlInfo.TemplateFile = this.lstTemplates.SelectedItem.ToString();
			}
			// Set here because, unlike Cancel, the OK button has no DialogResult of its own.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
