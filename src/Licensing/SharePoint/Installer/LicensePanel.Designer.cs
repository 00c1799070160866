namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class LicensePanel
	{
		private void InitializeComponent()
		{
			this._keyLabel = new System.Windows.Forms.Label();
			this._key = new System.Windows.Forms.TextBox();
			this._check = new System.Windows.Forms.Button();
			this._message = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _keyLabel
			// 
			this._keyLabel.AutoSize = true;
			this._keyLabel.Location = new System.Drawing.Point(0, 6);
			this._keyLabel.Name = "_keyLabel";
			this._keyLabel.Text = "Licence key:";
			// 
			// _key
			// 
			this._key.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this._key.Location = new System.Drawing.Point(0, 26);
			this._key.Name = "_key";
			this._key.Size = new System.Drawing.Size(340, 23);
			this._key.TabIndex = 0;
			// 
			// _check
			// 
			this._check.Location = new System.Drawing.Point(346, 25);
			this._check.Name = "_check";
			this._check.Size = new System.Drawing.Size(100, 25);
			this._check.TabIndex = 1;
			this._check.Text = "Check key";
			this._check.Click += new System.EventHandler(this.Check_Click);
			// 
			// _message
			// 
			this._message.Location = new System.Drawing.Point(0, 62);
			this._message.Name = "_message";
			this._message.Size = new System.Drawing.Size(446, 142);
			// 
			// LicensePanel
			// 
			this.Controls.Add(this._keyLabel);
			this.Controls.Add(this._key);
			this.Controls.Add(this._check);
			this.Controls.Add(this._message);
			this.Name = "LicensePanel";
			this.Size = new System.Drawing.Size(446, 204);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label _keyLabel;
		private System.Windows.Forms.TextBox _key;
		private System.Windows.Forms.Button _check;
		private System.Windows.Forms.Label _message;
	}
}
