// Stand-in for SharePoint Server 2007's object model (see README.md): the farm's solutions are
// kept as entries of the farm file.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
	public sealed class SPSolutionCollection
	{
		private readonly SPFarm _farm;

		internal SPSolutionCollection(SPFarm farm)
		{
			_farm = farm;
		}

		/// <summary>
		/// Gets the solution of that name, or null.
		/// </summary>
		public SPSolution this[string name]
		{
			get { return Find(_farm.Read(), name) == null ? null : new SPSolution(_farm, name); }
		}

		/// <summary>
		/// Adds the solution file at that path to the farm, under its file name.
		/// </summary>
		public SPSolution Add(string path)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException("The solution file is missing.", path);
			string name = Path.GetFileName(path);
			_farm.Change(root =>
			{
				if (Find(root, name) != null)
					throw new InvalidOperationException("A solution named " + name + " is already in the farm.");
				root.Add(new XElement("solution", new XAttribute("name", name), new XAttribute("deployed", false)));
			});
			return new SPSolution(_farm, name);
		}

		public void Remove(string name)
		{
			_farm.Change(root => Find(root, name).Remove());
		}

		internal static XElement Find(XElement root, string name)
		{
			return root.Elements("solution").FirstOrDefault(e => String.Equals((string)e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
		}
	}

	public sealed class SPSolution
	{
		private readonly SPFarm _farm;

		internal SPSolution(SPFarm farm, string name)
		{
			_farm = farm;
			Name = name;
		}

		public string Name { get; private set; }

		public bool Deployed
		{
			get { return (bool)SPSolutionCollection.Find(_farm.Read(), Name).Attribute("deployed"); }
		}

		public void Deploy(DateTime deploymentTime, bool globalInstallWPPackDlls, bool force)
		{
			_farm.Change(root => SPSolutionCollection.Find(root, Name).SetAttributeValue("deployed", true));
		}

		public void Retract(DateTime retractionTime)
		{
			_farm.Change(root => SPSolutionCollection.Find(root, Name).SetAttributeValue("deployed", false));
		}
	}
}
