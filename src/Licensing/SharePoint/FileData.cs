/*
 * Carries a file's Name as its only data-contract member, so serialization emits just that field.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Renrivan.Licensing.SharePoint
{
    [DataContract(Namespace = "http://schemas.vendor.example/Licensing/SharePoint/")]
    public class FileData
    {
        [DataMember]
        public string Name { get; set; }
    }
}
