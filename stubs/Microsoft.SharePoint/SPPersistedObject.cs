// Stand-in for SharePoint Server 2007's object model (see README.md): objects of a farm kept in
// the XML file that SHAREPOINT_FARM names.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
	/// <summary>
	/// An object of the farm file with its id, name and property bag.
	/// </summary>
	public class SPPersistedObject
	{
		internal SPPersistedObject(SPFarm farm, XElement element)
		{
			Farm = farm ?? (SPFarm)this;
			Element = element;
			Id = (Guid)element.Attribute("id");
			DisplayName = (string)element.Attribute("name");
			Properties = new Hashtable();
			foreach (XElement property in element.Elements("property"))
				Properties[(string)property.Attribute("name")] = (string)property.Attribute("value");
		}

		internal XElement Element { get; private set; }
		public Guid Id { get; private set; }
		public string DisplayName { get; private set; }
		public SPFarm Farm { get; private set; }
		public Hashtable Properties { get; private set; }

		/// <summary>
		/// Writes this object's property bag into the farm file, leaving the rest as the file has it.
		/// </summary>
		public virtual void Update()
		{
			Farm.SaveProperties(Id, Properties);
		}
	}
}
