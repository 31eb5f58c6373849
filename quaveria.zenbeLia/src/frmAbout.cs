/*
 * The about box: the program's name and version, and OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace quaveria.zenbeLia
{
	/// <summary>
	/// A simple about box.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		/// <summary>
		/// Because this button is both AcceptButton and CancelButton, Enter and Escape each close
		/// the box with DialogResult.OK.
		/// </summary>
		private System.Windows.Forms.Button cmdOK;

		/// <summary>
		/// Initializes a new instance of the frmAbout class.
		/// </summary>
		public frmAbout()
		{
			// The labels exist only after InitializeComponent, so their texts are set after it.
			InitializeComponent();
			this.lblProduct.Text = Application.ProductName;
			this.lblVersion.Text = "Version " + Application.ProductVersion;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProduct.Location = new System.Drawing.Point(16, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(256, 24);
			this.lblProduct.TabIndex = 0;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 48);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(256, 20);
			this.lblVersion.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(192, 80);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "&OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(288, 112);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.cmdOK);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
