/*
 * Runs the setup on a BackgroundWorker. Worker_DoWork either retracts and removes the licence's
 * solution files, or downloads and deploys them, or skips both when Program.NoDeployment is set.
 * It then saves an activation for each SharePoint 2007 package at each provider from
 * CreateProviders. LicenseData, and TargetIds for any scope but the entire farm, must be set
 * before DoDeployment. Progress and outcome pass through SetStatus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.SharePoint.Administration;
using Renrivan.SharePoint.Licensing;

namespace Renrivan.Licensing.SharePoint.Installer
{
	/// <summary>
	/// Deploys the licence's solution files into the farm and stores an activation of each package
	/// for each target, listing what it does.
	/// </summary>
	public partial class DeploymentPanel : UserControl
	{
		public DeploymentPanel()
		{
			this.InitializeComponent();
			// Created once and never replaced, so callers fill this same list; an empty list gives
			// no providers outside the entire-farm scope, so nothing is activated.
			TargetIds = new List<Guid>();
		}

		public event EventHandler<EventArgs> SetupStatusChanged;
		public event EventHandler<EventArgs> SetupCompleted;

		public LicenseData LicenseData { get; set; }

		/// <summary>
		/// Gets the ids of the servers, web applications or site collections to activate.
		/// </summary>
		public List<Guid> TargetIds { get; private set; }

		public string SetupStatus { get; private set; }

		public void DoDeployment()
		{
			_log.Items.Clear();
			// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
			// second call must wait for SetupCompleted.
			_worker.RunWorkerAsync();
		}

		private void Worker_DoWork(Object sender, DoWorkEventArgs e)
		{
			SPFarm farm = SPFarm.Local;

			// The activation loop below runs after whichever of these branches is taken.
			if (Program.DoUninstall)
			{
				foreach (FileData file in LicenseData.Files)
				{
					_worker.ReportProgress(0, "Retracting " + file.Name);
					farm.Solutions[file.Name].Retract(DateTime.Now);
					farm.Solutions.Remove(file.Name);
				}
			}
			else if (!Program.NoDeployment)
			{
				// A fresh random folder under the temp path keeps the downloads apart from files
				// already there.
				string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				Directory.CreateDirectory(folder);

				foreach (FileData file in LicenseData.Files)
				{
					_worker.ReportProgress(0, "Downloading " + file.Name);
					string path = Path.Combine(folder, file.Name);
					using (WebClient client = new WebClient())
					{
						// The file name is resolved relative to DownloadAddress, so it replaces
						// that address's last segment unless the address ends with a slash.
						client.DownloadFile(new Uri(ActivationClient.DownloadAddress, file.Name), path);
					}

					_worker.ReportProgress(0, "Deploying " + file.Name);
					farm.Solutions.Add(path).Deploy(DateTime.Now, true, true);
				}
			}

			// An exception here or above stops the remaining work and reaches RunWorkerCompleted
			// as e.Error.
			foreach (IActivationProvider provider in this.CreateProviders(farm))
			{
				foreach (PackageData package in LicenseData.Packages.Where(p => p.Platform == PackagePlatform.SharePoint2007))
				{
					ActivationContext context = new ActivationContext(provider, package.Identifier);
					ActivationData data = new ActivationData();
					context.Load(data);
					_worker.ReportProgress(0, "Activating " + package.Name + " for " + data.Name);

					string key;
					using (ActivationClient client = new ActivationClient())
					{
						key = client.CreateActivationKey(LicenseData.Key, data);
					}

					context.Save(LicenseData.ValidUntil, ActivationKey.Parse(key));
				}
			}
		}

		/// <summary>
		/// One provider for the farm, or one for each target of the licence's scope.
		/// </summary>
		private IEnumerable<IActivationProvider> CreateProviders(SPFarm farm)
		{
			IEnumerable<SPWebApplication> applications = SPWebService.ContentService.WebApplications;

			// Select is lazy, so each provider is built only as Worker_DoWork enumerates it, and
			// an id that matches nothing makes First throw and fails the deployment. Every scope
			// other than the three named ones falls to the default case, which treats the ids as
			// site collections.
			switch (LicenseData.Scope)
			{
				case ActivationScope.EntireFarm:
					return new IActivationProvider[] { new EntireFarmActivationProvider(farm) };
				case ActivationScope.SingleServer:
					return TargetIds.Select(id => new SingleServerActivationProvider(farm, farm.Servers.First(server => server.Id == id)));
				case ActivationScope.WebApplication:
					return TargetIds.Select(id => new WebApplicationActivationProvider(applications.First(application => application.Id == id)));
				default:
					return TargetIds.Select(id => new SiteCollectionActivationProvider(applications.SelectMany(application => application.Sites).First(site => site.ID == id)));
			}
		}

		private void Worker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			// The percentage is always 0 and only the message is used, as both the status and the
			// log line.
			this.SetStatus((string)e.UserState, (string)e.UserState);
		}

		private void Worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error == null)
				this.SetStatus("Completed", "Completed");
			else
				this.SetStatus("Failed", "Failed: " + e.Error.Message);

			// Raised after success and failure alike; listeners tell them apart by SetupStatus.
			if (SetupCompleted != null)
				SetupCompleted(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sets the status and lists the line that tells of it.
		/// </summary>
		private void SetStatus(string status, string line)
		{
			SetupStatus = status;
			_log.Items.Add(line);

			if (SetupStatusChanged != null)
				SetupStatusChanged(this, EventArgs.Empty);
		}
	}
}
