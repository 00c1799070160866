using System;
using System.Net;
using System.Windows.Forms;

namespace Renrivan.Licensing.SharePoint.Installer
{
	/// <summary>
	/// Takes a proxy for the licensing calls and downloads.
	/// </summary>
	public partial class ProxyPanel : UserControl
	{
		private readonly IWebProxy _systemProxy = WebRequest.DefaultWebProxy;

		public ProxyPanel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Routes web requests through the proxy entered; an empty address leaves the system's proxy.
		/// </summary>
		public void ApplySettings()
		{
			if (String.IsNullOrEmpty(_address.Text.Trim()))
			{
				WebRequest.DefaultWebProxy = _systemProxy;
				return;
			}

			WebProxy proxy = new WebProxy(_address.Text.Trim());

			if (!String.IsNullOrEmpty(_userName.Text))
				proxy.Credentials = new NetworkCredential(_userName.Text, _password.Text);

			WebRequest.DefaultWebProxy = proxy;
		}
	}
}
