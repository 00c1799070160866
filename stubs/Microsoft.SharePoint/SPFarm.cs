// Stand-in for SharePoint Server 2007's object model (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
	/// <summary>
	/// The farm of the XML file that the environment variable SHAREPOINT_FARM names.
	/// </summary>
	public sealed class SPFarm : SPPersistedObject
	{
		private readonly string _path;

		private SPFarm(string path) : base(null, XDocument.Load(path).Root)
		{
			_path = path;
		}

		/// <summary>
		/// Gets the farm, read anew from its file; null where there is no farm file.
		/// </summary>
		public static SPFarm Local
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("SHAREPOINT_FARM");
				return String.IsNullOrEmpty(path) || !File.Exists(path) ? null : new SPFarm(path);
			}
		}

		public IEnumerable<SPServer> Servers
		{
			get { return Element.Elements("server").Select(e => new SPServer(this, e)).ToList(); }
		}

		public SPSolutionCollection Solutions
		{
			get { return new SPSolutionCollection(this); }
		}

		/// <summary>
		/// Answers from the farm file's administrator entries against the current user's name.
		/// </summary>
		public bool CurrentUserIsAdministrator()
		{
			return Element.Elements("administrator").Any(e => String.Equals((string)e.Attribute("name"), Environment.UserName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Reads the farm file as it is now.
		/// </summary>
		internal XElement Read()
		{
			return XDocument.Load(_path).Root;
		}

		/// <summary>
		/// Reads the farm file as it is now, changes it and writes it back.
		/// </summary>
		internal void Change(Action<XElement> change)
		{
			XElement root = Read();
			change(root);
			root.Document.Save(_path);
		}

		internal void SaveProperties(Guid id, IEnumerable properties)
		{
			Change(root =>
			{
				XElement element = root.DescendantsAndSelf().First(e => (Guid?)e.Attribute("id") == id);
				element.Elements("property").Remove();
				foreach (DictionaryEntry entry in properties)
					element.Add(new XElement("property", new XAttribute("name", entry.Key), new XAttribute("value", Convert.ToString(entry.Value, CultureInfo.InvariantCulture))));
			});
		}
	}

	public sealed class SPServer : SPPersistedObject
	{
		internal SPServer(SPFarm farm, XElement element) : base(farm, element)
		{
		}
	}

	public class SPWebApplication : SPPersistedObject
	{
		internal SPWebApplication(SPFarm farm, XElement element) : base(farm, element)
		{
		}

		public IEnumerable<SPSite> Sites
		{
			get { return Element.Elements("site").Select(e => new SPSite(this, e)).ToList(); }
		}
	}

	/// <summary>
	/// The central administration application; the farm file gives its id.
	/// </summary>
	public sealed class SPAdministrationWebApplication
	{
		public Guid Id { get; private set; }

		public static SPAdministrationWebApplication GetInstanceLocalToFarm(SPFarm farm)
		{
			return new SPAdministrationWebApplication { Id = (Guid)farm.Element.Attribute("centralAdministrationId") };
		}
	}

	public sealed class SPWebService
	{
		private readonly SPFarm _farm;

		private SPWebService(SPFarm farm)
		{
			_farm = farm;
		}

		/// <summary>
		/// Gets the content service of the local farm; null where there is no farm.
		/// </summary>
		public static SPWebService ContentService
		{
			get
			{
				SPFarm farm = SPFarm.Local;
				return farm == null ? null : new SPWebService(farm);
			}
		}

		public IEnumerable<SPWebApplication> WebApplications
		{
			get { return _farm.Element.Elements("webApplication").Select(e => new SPWebApplication(_farm, e)).ToList(); }
		}
	}
}
