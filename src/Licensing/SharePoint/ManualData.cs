/*
 * Serializable name-and-description records and a collection of them, shaped as data contracts so
 * the collection serializes as a list of items.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Renrivan.Licensing.SharePoint {
	[DataContract(Namespace = "http://schemas.renrivan.eu/Licensing/SharePoint/")]
	public class ManualData {
		[DataMember]
		public String Name {
			get;
			set;
		}

		[DataMember]
		public String Description {
			get;
			set;
		}
	}

	[CollectionDataContract(Namespace = "http://schemas.renrivan.eu/Licensing/SharePoint/")]
	public class ManualDataCollection : Collection<ManualData> {
		public ManualDataCollection() {

		}
	}
}
