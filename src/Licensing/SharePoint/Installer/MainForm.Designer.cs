using System;

namespace Renrivan.Licensing.SharePoint.Installer
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this._wizard = new Divelements.WizardFramework.Wizard();
			this._introductionPage = new Divelements.WizardFramework.IntroductionPage();
			this._noDeploy = new System.Windows.Forms.CheckBox();
			this._proxyPage = new Divelements.WizardFramework.WizardPage();
			this._proxyPanel = new Renrivan.Licensing.SharePoint.Installer.ProxyPanel();
			this._requirementsPage = new Divelements.WizardFramework.WizardPage();
			this._requirementsPanel = new Renrivan.Licensing.SharePoint.Installer.RequirementsPanel();
			this._licensePage = new Divelements.WizardFramework.WizardPage();
			this._licensePanel = new Renrivan.Licensing.SharePoint.Installer.LicensePanel();
			this._serverPage = new Divelements.WizardFramework.WizardPage();
			this._serverPanel = new Renrivan.Licensing.SharePoint.Installer.ServerPanel();
			this._applicationPage = new Divelements.WizardFramework.WizardPage();
			this._applicationPanel = new Renrivan.Licensing.SharePoint.Installer.ApplicationPanel();
			this._sitePage = new Divelements.WizardFramework.WizardPage();
			this._sitePanel = new Renrivan.Licensing.SharePoint.Installer.SitePanel();
			this._deploymentPage = new Divelements.WizardFramework.WizardPage();
			this._deploymentPanel = new Renrivan.Licensing.SharePoint.Installer.DeploymentPanel();
			this._finishPage = new Divelements.WizardFramework.FinishPage();
			this._version = new System.Windows.Forms.Label();
			this._wizard.SuspendLayout();
			this._introductionPage.SuspendLayout();
			this._proxyPage.SuspendLayout();
			this._requirementsPage.SuspendLayout();
			this._licensePage.SuspendLayout();
			this._serverPage.SuspendLayout();
			this._applicationPage.SuspendLayout();
			this._sitePage.SuspendLayout();
			this._deploymentPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// _wizard
			// 
			this._wizard.BannerImage = global::Renrivan.Licensing.SharePoint.Installer.Properties.Resources.Logo;
			this._wizard.Controls.Add(this._introductionPage);
			this._wizard.Controls.Add(this._requirementsPage);
			this._wizard.Controls.Add(this._version);
			this._wizard.Controls.Add(this._finishPage);
			this._wizard.Controls.Add(this._licensePage);
			this._wizard.Controls.Add(this._serverPage);
			this._wizard.Controls.Add(this._applicationPage);
			this._wizard.Controls.Add(this._sitePage);
			this._wizard.Controls.Add(this._deploymentPage);
			this._wizard.Controls.Add(this._proxyPage);
			this._wizard.Location = new System.Drawing.Point(0, 0);
			this._wizard.MarginImage = global::Renrivan.Licensing.SharePoint.Installer.Properties.Resources.Banner;
			this._wizard.Name = "_wizard";
			this._wizard.OwnerForm = this;
			this._wizard.Size = new System.Drawing.Size(506, 359);
			this._wizard.TabIndex = 0;
			this._wizard.UserExperienceType = Divelements.WizardFramework.WizardUserExperienceType.Wizard97;
			this._wizard.Cancel += new System.EventHandler(this.Wizard_Cancel);
			this._wizard.Finish += new System.EventHandler(this.Wizard_Finish);
			// 
			// _introductionPage
			// 
			this._introductionPage.Controls.Add(this._noDeploy);
			this._introductionPage.IntroductionText = resources.GetString("_introductionPage.IntroductionText");
			this._introductionPage.Location = new System.Drawing.Point(175, 71);
			this._introductionPage.Name = "_introductionPage";
			this._introductionPage.NextPage = this._proxyPage;
			this._introductionPage.Size = new System.Drawing.Size(309, 230);
			this._introductionPage.TabIndex = 1005;
			this._introductionPage.Text = "Welcome to the RENRIVAN Deployment Toolkit 2007";
			// 
			// _noDeploy
			// 
			this._noDeploy.AutoSize = true;
			this._noDeploy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._noDeploy.Location = new System.Drawing.Point(204, 208);
			this._noDeploy.Name = "_noDeploy";
			this._noDeploy.Size = new System.Drawing.Size(93, 17);
			this._noDeploy.TabIndex = 0;
			this._noDeploy.Text = "Licensing only";
			this._noDeploy.UseVisualStyleBackColor = true;
			this._noDeploy.CheckedChanged += new System.EventHandler(this.NoDeploy_CheckedChanged);
			// 
			// _proxyPage
			// 
			this._proxyPage.AllowMovePrevious = false;
			this._proxyPage.Controls.Add(this._proxyPanel);
			this._proxyPage.Description = "Use this page for advanced proxy configuration if necessary.";
			this._proxyPage.Location = new System.Drawing.Point(11, 71);
			this._proxyPage.Name = "_proxyPage";
			this._proxyPage.NextPage = this._requirementsPage;
			this._proxyPage.PreviousPage = this._introductionPage;
			this._proxyPage.Size = new System.Drawing.Size(484, 230);
			this._proxyPage.TabIndex = 1013;
			this._proxyPage.Text = "Proxy configuration";
			this._proxyPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.ProxyPage_BeforeMoveNext);
			// 
			// _proxyPanel
			// 
			this._proxyPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._proxyPanel.Location = new System.Drawing.Point(19, 13);
			this._proxyPanel.Name = "_proxyPanel";
			this._proxyPanel.Size = new System.Drawing.Size(446, 204);
			this._proxyPanel.TabIndex = 0;
			// 
			// _requirementsPage
			// 
			this._requirementsPage.AllowCancel = false;
			this._requirementsPage.AllowMoveNext = false;
			this._requirementsPage.AllowMovePrevious = false;
			this._requirementsPage.Controls.Add(this._requirementsPanel);
			this._requirementsPage.Description = "Basic requirements for a successfull setup will be examined.";
			this._requirementsPage.Location = new System.Drawing.Point(11, 71);
			this._requirementsPage.Name = "_requirementsPage";
			this._requirementsPage.NextPage = this._licensePage;
			this._requirementsPage.PreviousPage = this._proxyPage;
			this._requirementsPage.Size = new System.Drawing.Size(484, 230);
			this._requirementsPage.TabIndex = 1006;
			this._requirementsPage.Text = "Requirements check";
			this._requirementsPage.AfterDisplay += new System.EventHandler(this.RequirementsPage_AfterDisplay);
			this._requirementsPage.BeforeDisplay += new System.EventHandler(this.RequirementsPage_BeforeDisplay);
			// 
			// _requirementsPanel
			// 
			this._requirementsPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._requirementsPanel.Location = new System.Drawing.Point(19, 13);
			this._requirementsPanel.Name = "_requirementsPanel";
			this._requirementsPanel.Size = new System.Drawing.Size(446, 204);
			this._requirementsPanel.TabIndex = 0;
			this._requirementsPanel.CheckCompleted += new System.EventHandler<System.EventArgs>(this.RequirementsPanel_CheckCompleted);
			// 
			// _licensePage
			// 
			this._licensePage.AllowMoveNext = false;
			this._licensePage.AllowMovePrevious = false;
			this._licensePage.Controls.Add(this._licensePanel);
			this._licensePage.Description = "The license key can be used for inital setup as well as for updates.";
			this._licensePage.Location = new System.Drawing.Point(11, 71);
			this._licensePage.Name = "_licensePage";
			this._licensePage.NextPage = this._serverPage;
			this._licensePage.PreviousPage = this._requirementsPage;
			this._licensePage.Size = new System.Drawing.Size(484, 230);
			this._licensePage.TabIndex = 1008;
			this._licensePage.Text = "Enter key";
			// 
			// _licensePanel
			// 
			this._licensePanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._licensePanel.Location = new System.Drawing.Point(19, 13);
			this._licensePanel.Name = "_licensePanel";
			this._licensePanel.Size = new System.Drawing.Size(446, 204);
			this._licensePanel.TabIndex = 0;
			this._licensePanel.EnterKeyCompleted += new System.EventHandler<System.EventArgs>(this.LicensePanel_EnterKeyCompleted);
			// 
			// _serverPage
			// 
			this._serverPage.AllowMoveNext = false;
			this._serverPage.AllowMovePrevious = false;
			this._serverPage.Controls.Add(this._serverPanel);
			this._serverPage.Description = "The key corresponds to a server based license.";
			this._serverPage.Location = new System.Drawing.Point(11, 71);
			this._serverPage.Name = "_serverPage";
			this._serverPage.NextPage = this._applicationPage;
			this._serverPage.PreviousPage = this._licensePage;
			this._serverPage.Size = new System.Drawing.Size(484, 230);
			this._serverPage.TabIndex = 1009;
			this._serverPage.Text = "Server selection (loading...)";
			this._serverPage.AfterDisplay += new System.EventHandler(this.ServerPage_AfterDisplay);
			// 
			// _serverPanel
			// 
			this._serverPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._serverPanel.LicenseData = null;
			this._serverPanel.Location = new System.Drawing.Point(19, 13);
			this._serverPanel.Name = "_serverPanel";
			this._serverPanel.Size = new System.Drawing.Size(446, 204);
			this._serverPanel.TabIndex = 0;
			this._serverPanel.ItemChecked += new System.EventHandler<System.EventArgs>(this.ServerPanel_ItemChecked);
			// 
			// _applicationPage
			// 
			this._applicationPage.AllowMoveNext = false;
			this._applicationPage.AllowMovePrevious = false;
			this._applicationPage.Controls.Add(this._applicationPanel);
			this._applicationPage.Description = "The key corresponds to a web application based license.";
			this._applicationPage.Location = new System.Drawing.Point(11, 71);
			this._applicationPage.Name = "_applicationPage";
			this._applicationPage.NextPage = this._sitePage;
			this._applicationPage.PreviousPage = this._serverPage;
			this._applicationPage.Size = new System.Drawing.Size(484, 230);
			this._applicationPage.TabIndex = 1010;
			this._applicationPage.Text = "Web application selection (loading...)";
			this._applicationPage.AfterDisplay += new System.EventHandler(this.ApplicationPage_AfterDisplay);
			// 
			// _applicationPanel
			// 
			this._applicationPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._applicationPanel.LicenseData = null;
			this._applicationPanel.Location = new System.Drawing.Point(19, 13);
			this._applicationPanel.Name = "_applicationPanel";
			this._applicationPanel.Size = new System.Drawing.Size(446, 204);
			this._applicationPanel.TabIndex = 0;
			this._applicationPanel.ItemChecked += new System.EventHandler<System.EventArgs>(this.ApplicationPanel_ItemChecked);
			// 
			// _sitePage
			// 
			this._sitePage.AllowMoveNext = false;
			this._sitePage.AllowMovePrevious = false;
			this._sitePage.Controls.Add(this._sitePanel);
			this._sitePage.Description = "The key corresponds to a site collection based license.";
			this._sitePage.Location = new System.Drawing.Point(11, 71);
			this._sitePage.Name = "_sitePage";
			this._sitePage.NextPage = this._deploymentPage;
			this._sitePage.PreviousPage = this._applicationPage;
			this._sitePage.Size = new System.Drawing.Size(484, 230);
			this._sitePage.TabIndex = 1011;
			this._sitePage.Text = "Site collection selection (loading...)";
			this._sitePage.AfterDisplay += new System.EventHandler(this.SitePage_AfterDisplay);
			// 
			// _sitePanel
			// 
			this._sitePanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._sitePanel.LicenseData = null;
			this._sitePanel.Location = new System.Drawing.Point(19, 13);
			this._sitePanel.Name = "_sitePanel";
			this._sitePanel.Size = new System.Drawing.Size(446, 204);
			this._sitePanel.TabIndex = 0;
			this._sitePanel.ItemChecked += new System.EventHandler<System.EventArgs>(this.SitePanel_ItemChecked);
			// 
			// _deploymentPage
			// 
			this._deploymentPage.AllowCancel = false;
			this._deploymentPage.AllowMoveNext = false;
			this._deploymentPage.AllowMovePrevious = false;
			this._deploymentPage.Controls.Add(this._deploymentPanel);
			this._deploymentPage.Description = "Sit back and relax, you have deserved it!";
			this._deploymentPage.Location = new System.Drawing.Point(11, 71);
			this._deploymentPage.Name = "_deploymentPage";
			this._deploymentPage.NextPage = this._finishPage;
			this._deploymentPage.PreviousPage = this._sitePage;
			this._deploymentPage.Size = new System.Drawing.Size(484, 230);
			this._deploymentPage.TabIndex = 1012;
			this._deploymentPage.Text = "Package deployment";
			this._deploymentPage.AfterDisplay += new System.EventHandler(this.DeploymentPage_AfterDisplay);
			// 
			// _deploymentPanel
			// 
			this._deploymentPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._deploymentPanel.LicenseData = null;
			this._deploymentPanel.Location = new System.Drawing.Point(19, 13);
			this._deploymentPanel.Name = "_deploymentPanel";
			this._deploymentPanel.Size = new System.Drawing.Size(446, 204);
			this._deploymentPanel.TabIndex = 0;
			this._deploymentPanel.SetupStatusChanged += new System.EventHandler<System.EventArgs>(this.DeploymentPanel_SetupStatusChanged);
			this._deploymentPanel.SetupCompleted += new System.EventHandler<System.EventArgs>(this.DeploymentPanel_SetupCompleted);
			// 
			// _finishPage
			// 
			this._finishPage.AllowCancel = false;
			this._finishPage.AllowMovePrevious = false;
			this._finishPage.FinishText = resources.GetString("_finishPage.FinishText");
			this._finishPage.Location = new System.Drawing.Point(175, 71);
			this._finishPage.Name = "_finishPage";
			this._finishPage.PreviousPage = this._deploymentPage;
			this._finishPage.Size = new System.Drawing.Size(309, 230);
			this._finishPage.TabIndex = 1007;
			this._finishPage.Text = "Completing the RENRIVAN Deployment Toolkit 2007";
			// 
			// _version
			// 
			this._version.AutoSize = true;
			this._version.ForeColor = System.Drawing.SystemColors.ControlDark;
			this._version.Location = new System.Drawing.Point(0, 344);
			this._version.Name = "_version";
			this._version.Size = new System.Drawing.Size(13, 15);
			this._version.TabIndex = 1014;
			this._version.Text = "v";
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(506, 359);
			this.Controls.Add(this._wizard);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RENRIVAN Deployment Toolkit 2007";
			this._wizard.ResumeLayout(false);
			this._wizard.PerformLayout();
			this._introductionPage.ResumeLayout(false);
			this._introductionPage.PerformLayout();
			this._proxyPage.ResumeLayout(false);
			this._requirementsPage.ResumeLayout(false);
			this._licensePage.ResumeLayout(false);
			this._serverPage.ResumeLayout(false);
			this._applicationPage.ResumeLayout(false);
			this._sitePage.ResumeLayout(false);
			this._deploymentPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Divelements.WizardFramework.Wizard _wizard;
		private Divelements.WizardFramework.IntroductionPage _introductionPage;
		private Divelements.WizardFramework.WizardPage _requirementsPage;
		private Divelements.WizardFramework.FinishPage _finishPage;
		private RequirementsPanel _requirementsPanel;
		private Divelements.WizardFramework.WizardPage _licensePage;
		private LicensePanel _licensePanel;
		private Divelements.WizardFramework.WizardPage _serverPage;
		private Divelements.WizardFramework.WizardPage _applicationPage;
		private Divelements.WizardFramework.WizardPage _sitePage;
		private ServerPanel _serverPanel;
		private ApplicationPanel _applicationPanel;
		private SitePanel _sitePanel;
		private Divelements.WizardFramework.WizardPage _deploymentPage;
		private DeploymentPanel _deploymentPanel;
		private Divelements.WizardFramework.WizardPage _proxyPage;
		private ProxyPanel _proxyPanel;
		private System.Windows.Forms.CheckBox _noDeploy;
		private System.Windows.Forms.Label _version;
	}
}
