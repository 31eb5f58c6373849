/*
 * Asks for a new base name for an image file and renames the file on disk in its own folder.
 * frmRename_Load fills the box with the current name without its extension. The Validating handler
 * checks the text as it is typed, and cmdAccept checks it again, moves the file and replaces the
 * held FileInfo. The caller should read SelectedFile after an OK result to get the new path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// A simple form to accept a new filename.
	/// </summary>
	public class frmRename : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdAccept;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.GroupBox grpBox;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.ErrorProvider errProv;
		private System.IO.FileInfo _File;

		/// <summary>
		/// Returns the renamed file after a successful accept, otherwise the file given to the
		/// constructor.
		/// </summary>
		public FileInfo SelectedFile
		{
			get
			{
				return(this._File);
			}
			set
			{
				this._File = value;
			}
		}

		#region objects
		private System.ComponentModel.Container components = null;
		#endregion
		
        /// <summary>
        /// Initializes a new instance of the frmRename class.
        /// </summary>
        /// <param name="fi">The file to be renamed</param>
		public frmRename(FileInfo fi)
		{
			InitializeComponent();
			this._File=fi;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.cmdAccept = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.errProv = new System.Windows.Forms.ErrorProvider();
			this.grpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdAccept
			// 
			this.cmdAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAccept.Location = new System.Drawing.Point(200, 80);
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.Size = new System.Drawing.Size(80, 23);
			this.cmdAccept.TabIndex = 0;
			this.cmdAccept.Text = "&OK";
			this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(112, 80);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// grpBox
			// 
			this.grpBox.Controls.Add(this.txtFilename);
			this.grpBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBox.Location = new System.Drawing.Point(8, 8);
			this.grpBox.Name = "grpBox";
			this.grpBox.Size = new System.Drawing.Size(272, 64);
			this.grpBox.TabIndex = 2;
			this.grpBox.TabStop = false;
			this.grpBox.Text = "Rename Image";
			// 
			// txtFilename
			// 
			this.txtFilename.Location = new System.Drawing.Point(16, 24);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(240, 20);
			this.txtFilename.TabIndex = 0;
			this.txtFilename.Text = "";
			this.txtFilename.Validating += new System.ComponentModel.CancelEventHandler(this.txtFilename_Validating);
			// 
			// errProv
			// 
			this.errProv.ContainerControl = this;
			// 
			// frmRename
			// 
			this.AcceptButton = this.cmdAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(288, 112);
			this.Controls.Add(this.grpBox);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdAccept);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmRename";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter a new filename";
			this.Load += new System.EventHandler(this.frmRename_Load);
			this.grpBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region window events
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			// Rejects text that contains any character from Globals.InvalidFilenameChars or is
			// only whitespace; the error icon stays visible and the form stays open.
			if (this.txtFilename.Text.IndexOfAny(Globals.InvalidFilenameChars) > -1 || this.txtFilename.Text.Trim()==String.Empty) 
			{
				this.errProv.SetError(this.txtFilename,  "That caption is invalid");
			}
			else 
			{
				this.errProv.SetError(this.txtFilename, string.Empty);
				// Keeps the original directory and extension, lower-casing the extension:
				// Photo.JPG renamed to " beach " becomes beach.jpg in the same folder.
				string strNewFileName = Path.GetDirectoryName(this._File.FullName) + @"\" + this.txtFilename.Text.Trim() + Path.GetExtension(this._File.FullName).ToLower();
				try 
				{
					// If the move fails, e.g. because a file with the new name already exists, the
					// error is shown and the dialog stays open for another try.
					File.Move(this._File.FullName, strNewFileName);
					this._File = new FileInfo(strNewFileName);
				}
				catch (Exception exRename) 
				{
					Functions.ErrorBox("I had trouble renaming the file for you", exRename.Message);
					return;
				}
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
		}
		#endregion

		private void frmRename_Load(object sender, System.EventArgs e)
		{
			this.txtFilename.Text = Path.GetFileNameWithoutExtension(this._File.Name);
			this.txtFilename.Select(); 
			this.txtFilename.Focus();
		}

		private void txtFilename_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only sets or clears the error icon; e.Cancel is never set, so focus can leave the
			// box and cmdAccept has to check again.
			if (this.txtFilename.Text.IndexOfAny(Globals.InvalidFilenameChars) > -1 || this.txtFilename.Text.Trim()==String.Empty) 
			{
				this.errProv.SetError(this.txtFilename,  "That caption is invalid");
			}
			else
			{
				this.errProv.SetError(this.txtFilename, string.Empty);
			}
		}
	}
}
