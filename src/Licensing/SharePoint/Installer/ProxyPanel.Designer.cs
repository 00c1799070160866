namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class ProxyPanel
	{
		private void InitializeComponent()
		{
			this._addressLabel = new System.Windows.Forms.Label();
			this._address = new System.Windows.Forms.TextBox();
			this._userNameLabel = new System.Windows.Forms.Label();
			this._userName = new System.Windows.Forms.TextBox();
			this._passwordLabel = new System.Windows.Forms.Label();
			this._password = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _addressLabel
			// 
			this._addressLabel.AutoSize = true;
			this._addressLabel.Location = new System.Drawing.Point(0, 6);
			this._addressLabel.Name = "_addressLabel";
			this._addressLabel.Text = "Proxy address (empty for the system's proxy):";
			// 
			// _address
			// 
			this._address.Location = new System.Drawing.Point(0, 26);
			this._address.Name = "_address";
			this._address.Size = new System.Drawing.Size(446, 23);
			this._address.TabIndex = 0;
			// 
			// _userNameLabel
			// 
			this._userNameLabel.AutoSize = true;
			this._userNameLabel.Location = new System.Drawing.Point(0, 62);
			this._userNameLabel.Name = "_userNameLabel";
			this._userNameLabel.Text = "User name (optional):";
			// 
			// _userName
			// 
			this._userName.Location = new System.Drawing.Point(0, 82);
			this._userName.Name = "_userName";
			this._userName.Size = new System.Drawing.Size(446, 23);
			this._userName.TabIndex = 1;
			// 
			// _passwordLabel
			// 
			this._passwordLabel.AutoSize = true;
			this._passwordLabel.Location = new System.Drawing.Point(0, 118);
			this._passwordLabel.Name = "_passwordLabel";
			this._passwordLabel.Text = "Password:";
			// 
			// _password
			// 
			this._password.Location = new System.Drawing.Point(0, 138);
			this._password.Name = "_password";
			this._password.Size = new System.Drawing.Size(446, 23);
			this._password.TabIndex = 2;
			this._password.UseSystemPasswordChar = true;
			// 
			// ProxyPanel
			// 
			this.Controls.Add(this._addressLabel);
			this.Controls.Add(this._address);
			this.Controls.Add(this._userNameLabel);
			this.Controls.Add(this._userName);
			this.Controls.Add(this._passwordLabel);
			this.Controls.Add(this._password);
			this.Name = "ProxyPanel";
			this.Size = new System.Drawing.Size(446, 204);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label _addressLabel;
		private System.Windows.Forms.TextBox _address;
		private System.Windows.Forms.Label _userNameLabel;
		private System.Windows.Forms.TextBox _userName;
		private System.Windows.Forms.Label _passwordLabel;
		private System.Windows.Forms.TextBox _password;
	}
}
