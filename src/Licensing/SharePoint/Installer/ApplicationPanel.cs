/*
 * Fills the selection list with each web application of the farm's content service, keyed by its
 * Id and shown by its DisplayName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint.Installer
{
	public class ApplicationPanel : SelectionPanel
	{
		protected override IEnumerable<KeyValuePair<Guid, string>> LoadTargets()
		{
			return SPWebService.ContentService.WebApplications.Select(application => new KeyValuePair<Guid, string>(application.Id, application.DisplayName));
		}
	}
}
