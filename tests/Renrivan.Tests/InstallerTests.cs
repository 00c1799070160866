/*
 * Drives the installer wizard's WinForms panels, either MainForm end to end or each panel on its
 * own inside a bare form from Show. Private controls are reached by name through Find. Tests that
 * touch the farm call Farm.UseCopy first, because the panels read SPFarm.Local from the file that
 * SHAREPOINT_FARM names. Check expects CheckCompleted to fire before DoCheck returns. Deploy
 * instead pumps the message loop until SetupCompleted fires or 60 seconds pass.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using Divelements.WizardFramework;
using Microsoft.SharePoint.Administration;
using Renrivan.Licensing.SharePoint.Installer;
using Xunit;

namespace Renrivan.Licensing.SharePoint.Tests
{
	/// <summary>
	/// The wizard's pages, shown under Xvfb beside the stand-ins that stubs/with-stubs starts.
	/// </summary>
	public class InstallerTests
	{
		[Fact]
		public void WizardOpensOnItsIntroductionAndRunsTheRequirementsCheckOnTheWayToTheKey()
		{
			Farm.UseCopy();
			using (MainForm form = new MainForm())
			{
				form.Show();
				// The button is matched by its text, where the & marks the mnemonic; Single throws
				// unless the Wizard holds exactly one such button.
				Button next = form.Controls.OfType<Wizard>().Single().Controls.OfType<Button>().Single(b => b.Text == "&Next >");
				Assert.True(Find<WizardPage>(form, "_introductionPage").Visible);
				// The label must read "v" followed by four dot-separated numbers, for example
				// v1.2.3.4.
				Assert.Matches(@"^v\d+(\.\d+){3}$", Find<Label>(form, "_version").Text);

				next.PerformClick();
				// A mistyped proxy address is shown and keeps the wizard on the proxy page.
				Find<TextBox>(form, "_address").Text = "my proxy";
				// Whatever the wizard shows about the bad address would block PerformClick. This
				// timer ticks every 200 ms during that wait and closes every open form except the
				// wizard, so the click returns.
				using (Timer dismiss = new Timer { Interval = 200 })
				{
					dismiss.Tick += (sender, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList()) open.Close(); };
					dismiss.Start();
					next.PerformClick();
				}
				Assert.True(Find<WizardPage>(form, "_proxyPage").Visible);
				// An empty address means no proxy is used, so Next moves on to the requirements
				// page.
				Find<TextBox>(form, "_address").Text = "";
				next.PerformClick();
				Assert.True(Find<WizardPage>(form, "_requirementsPage").Visible);
				Assert.True(next.Enabled);

				next.PerformClick();
				Assert.True(Find<WizardPage>(form, "_licensePage").Visible);
				// On the license page, Next stays disabled until a key has been checked.
				Assert.False(next.Enabled);
			}
		}

		[Fact]
		public void ProxyPanelRoutesWebRequestsThroughTheProxyEnteredOnlyWhereOneIs()
		{
			// DefaultWebProxy is process-wide, so the original value is kept for the finally block
			// to restore.
			IWebProxy system = WebRequest.DefaultWebProxy;
			ProxyPanel panel = new ProxyPanel();
			try
			{
				// When every field is empty, ApplySettings leaves the default proxy as it was.
				panel.ApplySettings();
				Assert.Same(system, WebRequest.DefaultWebProxy);

				Find<TextBox>(panel, "_address").Text = "proxy.test:3128";
				Find<TextBox>(panel, "_userName").Text = "user";
				Find<TextBox>(panel, "_password").Text = "secret";
				panel.ApplySettings();
				WebProxy proxy = Assert.IsType<WebProxy>(WebRequest.DefaultWebProxy);
				// An address without a scheme becomes an http URI with a trailing slash.
				Assert.Equal(new Uri("http://proxy.test:3128/"), proxy.Address);
				Assert.Equal("secret", proxy.Credentials.GetCredential(proxy.Address, "Basic").Password);

				// Cleared again, as on the way back to this page, the system's proxy is used once more.
				Find<TextBox>(panel, "_address").Text = "";
				panel.ApplySettings();
				Assert.Same(system, WebRequest.DefaultWebProxy);
			}
			finally
			{
				WebRequest.DefaultWebProxy = system;
			}
		}

		[Fact]
		public void RequirementsCheckNeedsAFarmThatTheCurrentUserAdministers()
		{
			string path = Farm.UseCopy();
			// Check returns the texts of the two check rows; the sample farm copy passes both.
			Assert.Equal(new[] { "Passed", "Passed" }, Check(true));

			XDocument farm = XDocument.Load(path);
			// Removing every administrator element makes the second check fail and CanProceed
			// false.
			farm.Root.Elements("administrator").Remove();
			farm.Save(path);
			Assert.Equal(new[] { "Passed", "Failed" }, Check(false));

			// Pointing the farm variable at a file that does not exist makes both checks fail.
			Environment.SetEnvironmentVariable("SHAREPOINT_FARM", path + ".missing");
			Assert.Equal(new[] { "Failed", "Failed" }, Check(false));
		}

		[Fact]
		public void LicensePanelRejectsAMalformedKeyAndShowsTheServiceRefusingAWellFormedOne()
		{
			using (Form form = Show(new LicensePanel()))
			{
				LicensePanel panel = (LicensePanel)form.Controls[0];
				int completed = 0;
				panel.EnterKeyCompleted += (sender, e) => completed++;

				// LicensingTests lists this text among those that LicenseKey.Parse rejects, and
				// the panel reports it as a format error.
				Find<TextBox>(panel, "_key").Text = "ABCDE-FGHJK-MNPQR-STUVW-XYZ23-4567O";
				Find<Button>(panel, "_check").PerformClick();
				Assert.Contains("six blocks of five", Find<Label>(panel, "_message").Text);

				// A freshly generated key is well formed but the service refuses it. LicenseData
				// stays null and EnterKeyCompleted is never raised.
				Find<TextBox>(panel, "_key").Text = LicenseKey.NewKey().ToString();
				Find<Button>(panel, "_check").PerformClick();
				Assert.Contains("LoadLicense refused", Find<Label>(panel, "_message").Text);
				Assert.Null(panel.LicenseData);
				Assert.Equal(0, completed);
			}
		}

		[Fact]
		public void SelectionPanelListsTheFarmsTargetsAndStopsAtTheLicensedCount()
		{
			Farm.UseCopy();
			// A licensed count of two caps how many targets can be checked.
			using (Form form = Show(new SitePanel { LicenseData = new LicenseData { Count = 2 } }))
			{
				SitePanel panel = (SitePanel)form.Controls[0];
				int changes = 0;
				panel.ItemChecked += (sender, e) => changes++;
				panel.LoadList();
				ListView list = Find<ListView>(panel, "_list");

				Assert.Equal(new[] { "Intranet (SharePoint - 80)", "Team Sites (SharePoint - 80)", "Projects (SharePoint - 8080)" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
				foreach (ListViewItem item in list.Items)
					item.Checked = true;
				// Checking all three items leaves the third unchecked, because the count of two
				// has already been reached.
				Assert.Equal(new[] { true, true, false }, list.Items.Cast<ListViewItem>().Select(item => item.Checked));
				// TargetIds holds the Guid tags of the checked items, in list order.
				Assert.Equal(list.Items.Cast<ListViewItem>().Take(2).Select(item => (Guid)item.Tag), panel.TargetIds);

				list.Items[0].Checked = false;
				Assert.Equal(new[] { (Guid)list.Items[1].Tag }, panel.TargetIds);
				Assert.Equal(5, changes);
			}
		}

		[Fact]
		public void DeploymentDeploysTheDownloadedSolutionReportsTheRefusedActivationAndRetracts()
		{
			Farm.UseCopy();
			// The solution file is placed in the folder that LICENSING_DOWNLOADS names, under the
			// name that the license lists in Files; its contents do not matter here.
			File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("LICENSING_DOWNLOADS"), "renrivan.wsp"), "solution");
			LicenseData licence = new LicenseData { Key = LicenseKey.NewKey().ToString(), Scope = ActivationScope.SingleServer, Count = 1 };
			licence.Files.Add(new FileData { Name = "renrivan.wsp" });
			licence.Packages.Add(new PackageData { Identifier = "Renrivan.Product", Name = "Product", Platform = PackagePlatform.SharePoint2007 });

			using (MainForm form = new MainForm())
			{
				form.Show();
				DeploymentPanel panel = Find<DeploymentPanel>(form, "_deploymentPanel");
				panel.LicenseData = licence;
				panel.TargetIds.Add(SPFarm.Local.Servers.First().Id);

				// The solution is already deployed when the service refuses CreateActivationKey,
				// so the failure comes at the activation step.
				Assert.StartsWith("Failed: CreateActivationKey refused", Deploy(panel));
				// A failed deployment leads on to no finish page that tells of success; Cancel closes.
				WizardPage page = Find<WizardPage>(form, "_deploymentPage");
				Assert.Equal("Package deployment (Failed)", page.Text);
				Assert.False(page.AllowMoveNext);
				Assert.True(page.AllowCancel);
				Assert.True(SPFarm.Local.Solutions["renrivan.wsp"].Deployed);
				Assert.Equal(new[] { "Downloading renrivan.wsp", "Deploying renrivan.wsp", "Activating Product for SPWFE01" }, Find<ListBox>(panel, "_log").Items.Cast<string>().Take(3));

				// These flags are static and shared by later tests, so the finally block clears
				// them. While they are set, Deploy retracts and removes the solution instead,
				// logging the retraction first.
				Program.NoDeployment = Program.DoUninstall = true;
				try
				{
					Assert.StartsWith("Failed: CreateActivationKey refused", Deploy(panel));
					Assert.Null(SPFarm.Local.Solutions["renrivan.wsp"]);
					Assert.Equal("Retracting renrivan.wsp", Find<ListBox>(panel, "_log").Items[0]);
				}
				finally
				{
					Program.NoDeployment = Program.DoUninstall = false;
				}
			}
		}

		private static string Deploy(DeploymentPanel panel)
		{
			bool completed = false;
			EventHandler<EventArgs> handler = (sender, e) => completed = true;
			panel.SetupCompleted += handler;
			panel.DoDeployment();
			Stopwatch watch = Stopwatch.StartNew();
			while (!completed && watch.Elapsed < TimeSpan.FromSeconds(60))
				Application.DoEvents();
			// Detaching the handler keeps it from outliving this call when Deploy runs again on
			// the same panel.
			panel.SetupCompleted -= handler;
			Assert.Equal("Failed", panel.SetupStatus);
			return Find<ListBox>(panel, "_log").Items.Cast<string>().Last();
		}

		private static string[] Check(bool canProceed)
		{
			RequirementsPanel panel = new RequirementsPanel();
			bool completed = false;
			panel.CheckCompleted += (sender, e) => completed = true;
			panel.DoCheck();
			Assert.True(completed);
			Assert.Equal(canProceed, panel.CanProceed);
			return Find<ListView>(panel, "_checks").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		private static Form Show(Control panel)
		{
			Form form = new Form();
			form.Controls.Add(panel);
			form.Show();
			return form;
		}

		/// <summary>
		/// Passing true searches every descendant control; Single throws if the name is missing or
		/// not unique.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}
	}
}
