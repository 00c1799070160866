/*
 * Checks that a local SharePoint farm exists and that the current user administers it. It lists
 * both results, sets CanProceed only when both pass and then raises CheckCompleted.
 */
using System;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint.Installer
{
	/// <summary>
	/// Examines what the setup needs of this machine and lists each requirement as passed or failed.
	/// </summary>
	public partial class RequirementsPanel : UserControl
	{
		public RequirementsPanel()
		{
			this.InitializeComponent();
		}

		public event EventHandler<EventArgs> CheckCompleted;

		public bool CanProceed { get; private set; }

		public void DoCheck()
		{
			_checks.Items.Clear();

			SPFarm farm = SPFarm.Local;
			bool farmPresent = farm != null;
			// The && skips the administrator query when there is no farm, so that query never runs
			// on null and the check counts as failed.
			bool administrator = farmPresent && farm.CurrentUserIsAdministrator();

			this.AddCheck("A SharePoint farm is present", farmPresent);
			this.AddCheck("The current user administers the farm", administrator);
			CanProceed = farmPresent && administrator;

			if (CheckCompleted != null)
				CheckCompleted(this, EventArgs.Empty);
		}

		private void AddCheck(string requirement, bool passed)
		{
			_checks.Items.Add(new ListViewItem(new[] { passed ? "Passed" : "Failed", requirement }));
		}
	}
}
