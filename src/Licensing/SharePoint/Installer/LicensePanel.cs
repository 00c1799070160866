/*
 * Turns the entered licence key into the licence's data. Check_Click parses the trimmed text and
 * asks the licensing service for the licence. On success it stores the licence in LicenseData,
 * shows a summary and raises EnterKeyCompleted. On each handled failure it shows a red message and
 * returns early, leaving LicenseData as it was.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ServiceModel;
using System.Windows.Forms;

namespace Renrivan.Licensing.SharePoint.Installer
{
	/// <summary>
	/// Takes the licence key and loads its licence from the licensing service.
	/// </summary>
	public partial class LicensePanel : UserControl
	{
		public LicensePanel()
		{
			this.InitializeComponent();
		}

		public event EventHandler<EventArgs> EnterKeyCompleted;

		public LicenseData LicenseData { get; private set; }

		private void Check_Click(Object sender, EventArgs e)
		{
			LicenseKey key;

			try
			{
				// Any ArgumentException from parsing counts as a malformed key, whatever its
				// cause.
				key = LicenseKey.Parse(_key.Text.Trim());
			}
			catch (ArgumentException)
			{
				this.ShowMessage("Please enter a licence key of six blocks of five characters, e.g. ABCDE-FGHJK-MNPQR-STUVW-XYZ23-45678.", true);
				return;
			}

			LicenseData data;

			// Only communication and timeout failures are shown here; any other exception from the
			// service propagates out of the click handler.
			try
			{
				using (ActivationClient client = new ActivationClient())
				{
					data = client.LoadLicense(key.ToString());
				}
			}
			catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
			{
				this.ShowMessage("The licensing service did not give a licence: " + ex.Message, true);
				return;
			}

			LicenseData = data;
			// A null ValidUntil is shown as unlimited instead of a date.
			this.ShowMessage(String.Format(CultureInfo.CurrentCulture, "Licence: {0}\n{1}\nScope: {2}\nCount: {3}\nValid until: {4}",
				data.Name, data.Description, data.Scope, data.Count, data.ValidUntil == null ? "unlimited" : data.ValidUntil.Value.ToShortDateString()), false);

			if (EnterKeyCompleted != null)
				EnterKeyCompleted(this, EventArgs.Empty);
		}

		private void ShowMessage(string text, bool error)
		{
			_message.ForeColor = error ? Color.Firebrick : SystemColors.ControlText;
			_message.Text = text;
		}
	}
}
