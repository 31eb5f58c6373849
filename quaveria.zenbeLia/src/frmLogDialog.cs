/*
 * Lists the error messages that the renderer collected during a run. The caller sets the Icon and
 * BackgroundImage.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// The error log of a run.
	/// </summary>
	public class frmLogDialog : DoubleBufferForm
	{
		private System.Windows.Forms.ListBox lstErrors;
		private System.Windows.Forms.Button cmdOK;

		/// <summary>
		/// Initializes a new instance of the frmLogDialog class.
		/// </summary>
		/// <param name="errors">The error messages to list</param>
		public frmLogDialog(ArrayList errors)
		{
			InitializeComponent();
			foreach (object error in errors)
			{
				this.lstErrors.Items.Add(error);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstErrors = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstErrors
			// 
			this.lstErrors.HorizontalScrollbar = true;
			this.lstErrors.Location = new System.Drawing.Point(8, 8);
			this.lstErrors.Name = "lstErrors";
			this.lstErrors.Size = new System.Drawing.Size(400, 186);
			this.lstErrors.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(328, 204);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			// 
			// frmLogDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(416, 236);
			this.Controls.Add(this.lstErrors);
			this.Controls.Add(this.cmdOK);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmLogDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Errors";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
