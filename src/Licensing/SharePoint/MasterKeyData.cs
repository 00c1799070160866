/*
 * A serializable pair of public and private key strings carried through one data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint {
	[DataContract(Namespace = "http://schemas.renrivan.eu/Licensing/SharePoint/")]
	public class MasterKeyData {
		[DataMember]
		public String PublicKey {
			get;
			set;
		}

		[DataMember]
		public String PrivateKey {
			get;
			set;
		}
	}
}
