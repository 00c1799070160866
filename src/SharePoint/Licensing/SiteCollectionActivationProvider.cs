using System;
using Microsoft.SharePoint;
using Renrivan.Licensing.SharePoint;
using Microsoft.SharePoint.Security;
using System.Security.Permissions;
using Renrivan.Licensing;

namespace Renrivan.SharePoint.Licensing
{
	/// <summary>
	/// The permission attributes make callers and subclasses hold SharePoint object model
	/// permission. The class is sealed, so the inheritance demand has no subclasses to check.
	/// </summary>
	[SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
	[SharePointPermission(SecurityAction.InheritanceDemand, ObjectModel = true)]
	public sealed class SiteCollectionActivationProvider : ActivationProviderBase, IActivationProvider
	{
		/// <summary>
		/// Both constructors reject a null argument, but the context constructor stores
		/// context.Site unchecked. For that reason each method checks the field again before using
		/// it.
		/// </summary>
		private readonly SPSite _site;
		/// <summary>
		/// Initializes a new instance of the <see cref="SiteCollectionActivationProvider"/> class.
		/// </summary>
		/// <param name="site">The target site collection.</param>
		public SiteCollectionActivationProvider(SPSite site)
		{
			if(site == null) throw new ArgumentNullException("site");
			_site = site;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SiteCollectionActivationProvider"/> class.
		/// </summary>
		/// <param name="context">The context containing the target site collection.</param>
		public SiteCollectionActivationProvider(SPContext context)
		{
			if(context == null) throw new ArgumentNullException("context");
			_site = context.Site;
		}
		/// <summary>
		/// Builds the activation description for this site collection. The security identifier and
		/// farm id come from the owning web application's farm.
		/// </summary>
		public ActivationData LoadData(string identifier)
		{
			if(_site == null) throw new InvalidOperationException("Site collection missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			ActivationData result = new ActivationData();
			result.Name = _site.RootWeb.Title;
			result.Identifier = identifier;
			result.SecurityIdentifier = GetSecurityIdentifier(_site.WebApplication.Farm);
			result.FarmId = _site.WebApplication.Farm.Id;
			result.WebApplicationId = _site.WebApplication.Id;
			result.SiteCollectionId = _site.ID;
			result.Scope = ActivationScope.SiteCollection;
			// Expiry and key are stored as properties of the root web. They are keyed per
			// identifier, so several products can be activated on one site collection.
			result.ValidUntil = GetValidUntilValue(_site.RootWeb.Properties[GetValidUntilKey(identifier)]);
			return result;
		}
		/// <summary>
		/// Loads the activation's activation key.
		/// </summary>
		/// <returns>Returns an <see cref="ActivationKey"/>.</returns>
		public ActivationKey LoadKey(string identifier)
		{
			if(_site == null) throw new InvalidOperationException("Site collection missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			return GetActivationValue(_site.RootWeb.Properties[GetActivationKey(identifier)]);
		}
		/// <summary>
		/// Saves the activation.
		/// </summary>
		/// <param name="validUntil">The expiration date.</param>
		/// <param name="key">The activation key.</param>
		public void SaveActivation(string identifier, DateTime? validUntil, ActivationKey key)
		{
			if(_site == null) throw new InvalidOperationException("Site collection missing.");
			if(String.IsNullOrEmpty(identifier)) throw new ArgumentNullException("identifier");

			// Both values are written before the single Update call, so they are persisted
			// together. If they were not written together, an expiry and key from different
			// activations could be left behind.
			_site.RootWeb.Properties[GetValidUntilKey(identifier)] = FormatValidUntilValue(validUntil);
			_site.RootWeb.Properties[GetActivationKey(identifier)] = FormatActivationValue(key);
			_site.RootWeb.Properties.Update();
		}
	}
}
