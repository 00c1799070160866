using System;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Renrivan.SharePoint.Licensing;

namespace Renrivan.Licensing.SharePoint.Examples
{
	/// <summary>
	/// Signs an activation for the first site collection of the farm that SHAREPOINT_FARM names,
	/// stores it, finds it again and prints what Verify returns.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			const string identifier = "Renrivan.Example";

			using (ActivationMasterKey masterKey = new ActivationMasterKey())
			{
				SPSite site = SPWebService.ContentService.WebApplications.First().Sites.First();
				IActivationProvider provider = new SiteCollectionActivationProvider(site);
				ActivationContext context = new ActivationContext(provider, identifier);
				ActivationData data = new ActivationData();
				context.Load(data);
				data.ValidUntil = DateTime.UtcNow.Date.AddYears(1);

				ActivationKey key;
				using (ActivationManager manager = new ActivationManager(masterKey.PrivateKey))
					key = manager.GenerateActivationKey(data);
				context.Save(data.ValidUntil, key);
				Console.WriteLine("Activation for site collection '{0}' until {1:yyyy-MM-dd}: {2}", data.Name, data.ValidUntil, key);

				// Read back from the farm file: the farm holds no key, so the site collection's wins.
				SPSite stored = SPWebService.ContentService.WebApplications.First().Sites.First();
				IActivationProvider[] providers = { new EntireFarmActivationProvider(SPFarm.Local), new SiteCollectionActivationProvider(stored) };
				ActivationContext found = ActivationContext.DetectCurrentContext(providers, provider, identifier);
				Console.WriteLine(found.Verify(masterKey.PublicKey));
			}
		}
	}
}
