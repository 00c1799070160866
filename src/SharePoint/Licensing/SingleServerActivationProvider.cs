using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Renrivan.Licensing.SharePoint;
using Microsoft.SharePoint.Security;
using System.Security.Permissions;
using Renrivan.Licensing;

namespace Renrivan.SharePoint.Licensing
{
	/// <summary>
	/// Same permission demands as the site collection provider. The order of the two attributes has
	/// no effect.
	/// </summary>
	[SharePointPermission(SecurityAction.InheritanceDemand, ObjectModel = true)]
	[SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
	public sealed class SingleServerActivationProvider : ActivationProviderBase, IActivationProvider
	{
		/// <summary>
		/// Both fields are set once in the constructors and never reassigned.
		/// </summary>
		private SPServer _server;
		private SPFarm _farm;

		#region Activation
		/// <summary>
		/// Initializes a new instance of the <see cref="SingleServerActivationProvider"/> class.
		/// </summary>
		/// <param name="farm">The farm containing the server.</param>
		/// <param name="server">The target server.</param>
		public SingleServerActivationProvider(SPFarm farm, SPServer server)
		{
			if(farm == null) throw new ArgumentNullException("farm");
			if(server == null) throw new ArgumentNullException("server");
			_farm = farm;
			_server = server;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SingleServerActivationProvider"/> class.
		/// </summary>
		/// <param name="context">The context containing the site collection.</param>
		/// <param name="server">The target server.</param>
		public SingleServerActivationProvider(SPContext context, SPServer server)
		{
			if(context == null) throw new ArgumentNullException("context");
			if(server == null) throw new ArgumentNullException("server");
			// This path reads the farm through context.Site without checking for null. A context
			// without a site throws NullReferenceException here rather than ArgumentNullException.
			_farm = context.Site.WebApplication.Farm;
			_server = server;
		}
		/// <summary>
		/// Describes the activation for one server. Only the farm and server ids are set; the web
		/// application and site collection ids are left at their defaults.
		/// </summary>
		public ActivationData LoadData(string identifier)
		{
			if(_server == null) throw new InvalidOperationException("Server missing.");
			if(_farm == null) throw new InvalidOperationException("Farm missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			ActivationData result = new ActivationData();
			result.Name = _server.DisplayName;
			result.Identifier = identifier;
			result.SecurityIdentifier = GetSecurityIdentifier(_farm);
			result.FarmId = _farm.Id;
			result.ServerId = _server.Id;
			result.Scope = ActivationScope.SingleServer;
			// Server-scoped values live in the SPServer property bag. They are keyed per
			// identifier in the same way as the site collection provider.
			result.ValidUntil = GetValidUntilValue(_server.Properties[GetValidUntilKey(identifier)]);
			return result;
		}
		/// <summary>
		/// Loads the activation's activation key.
		/// </summary>
		/// <returns>Returns an <see cref="ActivationKey"/>.</returns>
		public ActivationKey LoadKey(string identifier)
		{
			// Unlike LoadData, loading and saving do not need the farm, so only the server is
			// checked.
			if(_server == null) throw new InvalidOperationException("Server missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			return GetActivationValue(_server.Properties[GetActivationKey(identifier)]);
		}
		/// <summary>
		/// Saves the activation.
		/// </summary>
		/// <param name="validUntil">The expiration date.</param>
		/// <param name="key">The activation key.</param>
		public void SaveActivation(string identifier, DateTime? validUntil, ActivationKey key)
		{
			if(_server == null) throw new InvalidOperationException("Server missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			_server.Properties[GetValidUntilKey(identifier)] = FormatValidUntilValue(validUntil);
			_server.Properties[GetActivationKey(identifier)] = FormatActivationValue(key);
			// SPServer.Update persists the whole server object, including both property bag
			// entries written above.
			_server.Update();
		}
		#endregion
	}
}
