/*
 * Ordered list of PackageData that data contract serialization writes as a collection under the
 * given XML namespace.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
    [CollectionDataContract(Namespace = "http://schemas.vendor.example/Licensing/SharePoint/")]
    public class PackageDataCollection : Collection<PackageData>
    {
        public PackageDataCollection()
        {
        }
    }
}
