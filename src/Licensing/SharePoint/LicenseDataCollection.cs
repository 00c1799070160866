using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Represents a collection of  <see cref="LicenseData"/> instances.
	/// </summary>
	[CollectionDataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
	public class LicenseDataCollection : Collection<LicenseData>
	{
	}
}
