using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VidMemWatch
{
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelHaftung;
		private System.Windows.Forms.Label labelRights;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.LinkLabel linkLabel;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Button buttonClose;
		
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The Close button has DialogResult.Cancel and is also the form's CancelButton, so
		/// clicking it or pressing Escape ends a ShowDialog call with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.labelHaftung = new System.Windows.Forms.Label();
			this.labelRights = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelHaftung
			// 
			this.labelHaftung.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Italic);
			this.labelHaftung.Location = new System.Drawing.Point(6, 125);
			this.labelHaftung.Name = "labelHaftung";
			this.labelHaftung.Size = new System.Drawing.Size(280, 70);
			this.labelHaftung.TabIndex = 13;
			this.labelHaftung.Text = "Usage of this Software at your own risk.";
			this.labelHaftung.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelRights
			// 
			this.labelRights.Font = new System.Drawing.Font("Arial", 8F);
			this.labelRights.Location = new System.Drawing.Point(6, 103);
			this.labelRights.Name = "labelRights";
			this.labelRights.Size = new System.Drawing.Size(280, 20);
			this.labelRights.TabIndex = 12;
			this.labelRights.Text = "All rights reserved";
			this.labelRights.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Font = new System.Drawing.Font("Arial", 8F);
			this.labelCopyright.Location = new System.Drawing.Point(6, 88);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(280, 20);
			this.labelCopyright.TabIndex = 11;
			this.labelCopyright.Text = "Copyright 2004-2005 meldaren.de";
			this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.labelVersion.Location = new System.Drawing.Point(75, 48);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(205, 15);
			this.labelVersion.TabIndex = 10;
			this.labelVersion.Text = "Version 2.0";
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// linkLabel
			// 
			this.linkLabel.AutoSize = true;
			this.linkLabel.Location = new System.Drawing.Point(88, 200);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(116, 16);
			this.linkLabel.TabIndex = 9;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "www.meldaren.de";
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.Location = new System.Drawing.Point(75, 28);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(205, 20);
			this.labelTitle.TabIndex = 8;
			this.labelTitle.Text = "Video Memory Watcher";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(15, 18);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(32, 32);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox.TabIndex = 7;
			this.pictureBox.TabStop = false;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(109, 230);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 14;
			this.buttonClose.Text = "Close";
			// 
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelHaftung);
			this.Controls.Add(this.labelRights);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}

		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the address with the program the system has for it.
			try
			{
				System.Diagnostics.Process.Start("http://" + this.linkLabel.Text);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// A Win32Exception from starting the process is shown as an error box owned by
				// this dialog and titled with its caption.
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
