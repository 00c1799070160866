using System;
using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Represents data about a license.
	/// </summary>
	[DataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
	public class LicenseData
	{
		#region Properties
		/// <summary>
		/// Gets or sets the license's activation key.
		/// </summary>
		[DataMember]
		public string Key { get; set; }
		/// <summary>
		/// Gets or sets the license's name.
		/// </summary>
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the license's description.
		/// </summary>
		[DataMember]
		public string Description { get; set; }
		/// <summary>
		/// Gets or sets the packages belonging to the license.
		/// </summary>
		[DataMember]
		public PackageDataCollection Packages { get; private set; }
		/// <summary>
		/// Gets or sets the number of servers that can be activated.
		/// </summary>
		[DataMember]
		public int Count { get; set; }
		/// <summary>
		/// Gets or sets the scope of the activation.
		/// </summary>
		[DataMember]
		public ActivationScope Scope { get; set; }
		/// <summary>
		/// Gets or sets the validity date.
		/// </summary>
		[DataMember]
		public DateTime? ValidUntil { get; set; }
		/// <summary>
		/// Gets or sets the activations.
		/// </summary>
		[DataMember]
		public ActivationDataCollection Activations { get; private set; }
		/// <summary>
		/// Gets or sets the files.
		/// </summary>
		[DataMember]
		public FileDataCollection Files { get; private set; }
		/// <summary>
		/// Gets or sets the manuals.
		/// </summary>
		[DataMember]
		public ManualDataCollection Manuals { get; private set; }
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseData"/> class.
		/// </summary>
		public LicenseData()
		{
			// Collections are created here because their setters are private, so callers add items
			// rather than replace them. This constructor is not run by DataContractSerializer on
			// deserialization, so the collections are filled from the wire instead. That holds as
			// long as each collection member is present in the message; if one is left out, it
			// stays null.
			Packages = new PackageDataCollection();
			Activations = new ActivationDataCollection();
			Files = new FileDataCollection();
			Manuals = new ManualDataCollection();
		}
	}
}
