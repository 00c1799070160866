/*
 * Wraps ActivationData items in a data-contract collection so lists of them serialize as one
 * element.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
namespace Renrivan.Licensing.SharePoint
{
    [CollectionDataContract(Namespace = "http://schemas.vendor.example/Licensing/SharePoint/")]
    public class ActivationDataCollection : Collection<ActivationData> { }
}
