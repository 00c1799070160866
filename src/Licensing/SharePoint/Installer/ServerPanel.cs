/*
 * Fills the selection list with the local farm's servers, each keyed by its Id and shown by its
 * DisplayName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint.Installer
{
	public class ServerPanel : SelectionPanel
	{
		protected override IEnumerable<KeyValuePair<Guid, string>> LoadTargets()
		{
			return SPFarm.Local.Servers.Select(server => new KeyValuePair<Guid, string>(server.Id, server.DisplayName));
		}
	}
}
