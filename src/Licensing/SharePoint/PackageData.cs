/*
 * Carries a package's identifier, platform and name as a WCF data contract, and each property is
 * serialized as a data member.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;
using Microsoft.SharePoint.Administration;

namespace Renrivan.Licensing.SharePoint {
    [DataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
    public class PackageData {
        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public PackagePlatform Platform { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
