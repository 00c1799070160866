// Stand-in for SharePoint Server 2007's object model (see README.md): site collections and their
// root webs, kept in the farm file.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
	public sealed class SPSite
	{
		internal SPSite(SPWebApplication webApplication, XElement element)
		{
			WebApplication = webApplication;
			ID = (Guid)element.Attribute("id");
			RootWeb = new SPWeb(this, element);
		}

		public Guid ID { get; private set; }
		public SPWebApplication WebApplication { get; private set; }

		/// <summary>
		/// Gets the root web; the same object each time.
		/// </summary>
		public SPWeb RootWeb { get; private set; }
	}

	public sealed class SPWeb
	{
		internal SPWeb(SPSite site, XElement element)
		{
			Site = site;
			Title = (string)element.Attribute("title");
			Properties = new SPPropertyBag(site);
			foreach (XElement property in element.Elements("property"))
				Properties[(string)property.Attribute("name")] = (string)property.Attribute("value");
		}

		internal SPSite Site { get; private set; }
		public string Title { get; private set; }
		public SPPropertyBag Properties { get; private set; }
	}

	/// <summary>
	/// A web's property bag; as in SharePoint, its keys are kept in lower case.
	/// </summary>
	public sealed class SPPropertyBag : StringDictionary
	{
		private readonly SPSite _site;

		internal SPPropertyBag(SPSite site)
		{
			_site = site;
		}

		public void Update()
		{
			_site.WebApplication.Farm.SaveProperties(_site.ID, this);
		}
	}

	public sealed class SPContext
	{
		private SPContext(SPSite site)
		{
			Site = site;
		}

		public SPSite Site { get; private set; }

		public static SPContext GetContext(SPWeb web)
		{
			return new SPContext(web.Site);
		}
	}
}
