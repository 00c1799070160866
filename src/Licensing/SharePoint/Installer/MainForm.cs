/*
 * Runs the installer wizard by handling events from the pages and panels wired up in
 * InitializeComponent. Each step turns its navigation buttons on only after its panel reports that
 * it is done. After a key is entered, the license scope decides which selection page, if any,
 * comes between the key page and the deployment page, and that panel and the deployment panel both
 * get the license data. Each change in selection copies the chosen target IDs to the deployment
 * panel. The introduction checkbox writes shared static flags on Program.
 */
using System;
using System.Windows.Forms;

namespace Renrivan.Licensing.SharePoint.Installer
{
	public partial class MainForm : Form
	{
		public MainForm()
		{
			// This must run first, because the fields used below stay null until it creates them.
			this.InitializeComponent();

			// The designer leaves the box unchecked, so NoDeploy_CheckedChanged runs here only
			// when Program.NoDeployment is already true, and it then also reads the modifier keys
			// held at startup.
			_noDeploy.Checked = Program.NoDeployment;
			_version.Text += ((System.Reflection.AssemblyFileVersionAttribute)typeof(MainForm).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false)[0]).Version;
		}

		private void ProxyPage_BeforeMoveNext(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Only UriFormatException is caught here, so any other exception from
				// ApplySettings passes on to the caller.
				_proxyPanel.ApplySettings();
			}
			catch (UriFormatException ex)
			{
				// A mistyped proxy address is shown and keeps the wizard on this page.
				Program.DisplayError(ex);
				e.Cancel = true;
			}
		}

		private void RequirementsPage_BeforeDisplay(Object sender, EventArgs e)
		{
			// All buttons are locked before the page shows, so the user can't leave while the
			// check runs. RequirementsPanel_CheckCompleted unlocks them.
			_requirementsPage.AllowMoveNext = false;
			_requirementsPage.AllowMovePrevious = false;
			_requirementsPage.AllowCancel = false;
		}

		private void RequirementsPage_AfterDisplay(Object sender, EventArgs e)
		{
			// The check starts once the page is visible, and its result comes back through
			// CheckCompleted.
			_requirementsPanel.DoCheck();
		}

		private void RequirementsPanel_CheckCompleted(Object sender, EventArgs e)
		{
			// Back and Cancel are always enabled again, so a failed check can still be left, but
			// Next depends on CanProceed.
			_requirementsPage.AllowMoveNext = _requirementsPanel.CanProceed;
			_requirementsPage.AllowMovePrevious = true;
			_requirementsPage.AllowCancel = true;
		}

		private void LicensePanel_EnterKeyCompleted(Object sender, EventArgs e)
		{
			// For example, SingleServer gives the order license, server, deployment. EntireFarm
			// goes straight to deployment. A scope with no case leaves the page links unchanged.
			switch (_licensePanel.LicenseData.Scope)
			{
				case ActivationScope.EntireFarm:
					Divelements.WizardFramework.Wizard.SetPageOrder(new Divelements.WizardFramework.WizardPage[] { _licensePage, _deploymentPage });
					break;

				case ActivationScope.SingleServer:
					_serverPanel.LicenseData = _licensePanel.LicenseData;
					Divelements.WizardFramework.Wizard.SetPageOrder(new Divelements.WizardFramework.WizardPage[] { _licensePage, _serverPage, _deploymentPage });
					break;

				case ActivationScope.WebApplication:
					_applicationPanel.LicenseData = _licensePanel.LicenseData;
					Divelements.WizardFramework.Wizard.SetPageOrder(new Divelements.WizardFramework.WizardPage[] { _licensePage, _applicationPage, _deploymentPage });
					break;

				case ActivationScope.SiteCollection:
					_sitePanel.LicenseData = _licensePanel.LicenseData;
					Divelements.WizardFramework.Wizard.SetPageOrder(new Divelements.WizardFramework.WizardPage[] { _licensePage, _sitePage, _deploymentPage });
					break;
			}

			// Deployment needs the license data for every scope, including those with no selection
			// page.
			_deploymentPanel.LicenseData = _licensePanel.LicenseData;
			_licensePage.AllowMoveNext = true;
		}

		private void ServerPage_AfterDisplay(Object sender, EventArgs e)
		{
			// The page title keeps "(loading...)" until the first ItemChecked sets a count.
			_serverPanel.LoadList();
		}

		private void ServerPanel_ItemChecked(Object sender, EventArgs e)
		{
			// With 5 licenses and 2 targets checked, the title reads "3 of 5 available".
			_serverPage.Text = string.Format("Server selection ({0} of {1} available)", _serverPanel.LicenseData.Count - _serverPanel.TargetIds.Count, _serverPanel.LicenseData.Count);

			// Clearing the list first makes the deployment targets match the current selection, so
			// unchecked items don't stay in it.
			_deploymentPanel.TargetIds.Clear();
			_deploymentPanel.TargetIds.AddRange(_serverPanel.TargetIds);

			// Next needs at least one target checked.
			_serverPage.AllowMoveNext = _serverPanel.TargetIds.Count > 0;
		}

		private void ApplicationPage_AfterDisplay(Object sender, EventArgs e)
		{
			_applicationPanel.LoadList();
		}

		private void ApplicationPanel_ItemChecked(Object sender, EventArgs e)
		{
			// This follows the same pattern as ServerPanel_ItemChecked, applied to web
			// applications.
			_applicationPage.Text = string.Format("Web application selection ({0} of {1} available)", _applicationPanel.LicenseData.Count - _applicationPanel.TargetIds.Count, _applicationPanel.LicenseData.Count);

			_deploymentPanel.TargetIds.Clear();
			_deploymentPanel.TargetIds.AddRange(_applicationPanel.TargetIds);

			_applicationPage.AllowMoveNext = _applicationPanel.TargetIds.Count > 0;
		}

		private void SitePage_AfterDisplay(Object sender, EventArgs e)
		{
			_sitePanel.LoadList();
		}

		private void SitePanel_ItemChecked(Object sender, EventArgs e)
		{
			// This follows the same pattern again, applied to site collections.
			_sitePage.Text = string.Format("Site collection selection ({0} of {1} available)", _sitePanel.LicenseData.Count - _sitePanel.TargetIds.Count, _sitePanel.LicenseData.Count);

			_deploymentPanel.TargetIds.Clear();
			_deploymentPanel.TargetIds.AddRange(_sitePanel.TargetIds);

			_sitePage.AllowMoveNext = _sitePanel.TargetIds.Count > 0;
		}

		private void DeploymentPage_AfterDisplay(Object sender, EventArgs e)
		{
			// Deployment starts as soon as the page shows. The designer disabled every button on
			// this page until SetupCompleted.
			_deploymentPanel.DoDeployment();
		}

		private void DeploymentPanel_SetupStatusChanged(Object sender, EventArgs e)
		{
			_deploymentPage.Text = string.Format("Package deployment ({0})", _deploymentPanel.SetupStatus);
		}

		private void DeploymentPanel_SetupCompleted(Object sender, EventArgs e)
		{
			// Cancel was disabled in the designer for the whole deployment. The finish page tells of
			// success, so only a completed deployment leads on to it.
			_deploymentPage.AllowMoveNext = _deploymentPanel.SetupStatus == "Completed";
			_deploymentPage.AllowCancel = true;
		}

		private void Wizard_Cancel(Object sender, EventArgs e)
		{
			this.Close();
		}

		private void Wizard_Finish(Object sender, EventArgs e)
		{
			this.Close();
		}

		private void NoDeploy_CheckedChanged(Object sender, EventArgs e)
		{
			// This sets the shared flag before the title is updated.
			Program.NoDeployment = _noDeploy.Checked;

			if (Program.NoDeployment)
			{
				this.Text = "RENRIVAN Deployment Toolkit 2007 [no-deploy]";

				// Retraction is chosen only if Shift and Ctrl are both held at the moment the box
				// gets checked. Checking it without them clears DoUninstall.
				Program.DoUninstall = (ModifierKeys & Keys.Shift) == Keys.Shift && (ModifierKeys & Keys.Control) == Keys.Control;

				if (Program.DoUninstall)
				{
					this.Text = "RENRIVAN Deployment Toolkit 2007 [no-deploy | do-retract]";
				}
			}
			else
			{
				this.Text = "RENRIVAN Deployment Toolkit 2007";
				// Unchecking always clears retraction, so it can't carry over to a later run
				// through the wizard.
				Program.DoUninstall = false;
			}

			// This repaints the title at once.
			this.Refresh();
		}
	}
}
