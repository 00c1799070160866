/*
 * Lists every site collection of every web application, keyed by its ID and shown as its root
 * web's title followed by the web application's name in parentheses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint.Installer
{
	public class SitePanel : SelectionPanel
	{
		protected override IEnumerable<KeyValuePair<Guid, string>> LoadTargets()
		{
			return SPWebService.ContentService.WebApplications.SelectMany(application => application.Sites)
				.Select(site => new KeyValuePair<Guid, string>(site.ID, site.RootWeb.Title + " (" + site.WebApplication.DisplayName + ")"));
		}
	}
}
