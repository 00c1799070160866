using System.Security.Cryptography;
using System.ServiceModel;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint {
    /// <summary>
    /// The contract namespace and member names form the wire format for the licensing service, so
    /// renaming them breaks existing clients.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
    public class PackageData {
        [System.Runtime.Serialization.DataMember]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMember]
        public PackagePlatform Platform { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Name { get; set; }
    }
}
