using System;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.Administration;
using Renrivan.SharePoint.Licensing;
using Xunit;

// The farm file is named by a process-wide environment variable.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrivan.Licensing.SharePoint.Tests
{
	/// <summary>
	/// Points SHAREPOINT_FARM at a fresh copy of the stand-in's sample farm.
	/// </summary>
	static class Farm
	{
		public static string UseCopy()
		{
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"), path);
			Environment.SetEnvironmentVariable("SHAREPOINT_FARM", path);
			return path;
		}

		/// <summary>
		/// A provider for the last target of that scope, read anew from the farm file.
		/// </summary>
		public static IActivationProvider Provider(ActivationScope scope)
		{
			SPFarm farm = SPFarm.Local;
			SPWebApplication application = SPWebService.ContentService.WebApplications.Last();
			switch (scope)
			{
				case ActivationScope.EntireFarm:
					return new EntireFarmActivationProvider(farm);
				case ActivationScope.SingleServer:
					return new SingleServerActivationProvider(farm, farm.Servers.Last());
				case ActivationScope.WebApplication:
					return new WebApplicationActivationProvider(application);
				default:
					return new SiteCollectionActivationProvider(application.Sites.Last());
			}
		}
	}
}
