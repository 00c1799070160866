/*
 * A list of FileData items that data contract serialization reads and writes as one collection
 * element.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
	[CollectionDataContract(Namespace = "http://schemas.renrivan.eu/Licensing/SharePoint/")]
	public class FileDataCollection : Collection<FileData>
	{
	}
}
