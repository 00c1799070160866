using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Defines the product's platform.
	/// </summary>
	[DataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
	public enum PackagePlatform
	{
		/// <summary>
		/// Indicates SharePoint 2007.
		/// </summary>
		[EnumMember]
		SharePoint2007,
		/// <summary>
		/// Indicates SharePoint 2010.
		/// </summary>
		[EnumMember]
		SharePoint2010,
		/// <summary>
		/// Indicates SharePoint 2010 (V2).
		/// </summary>
		[EnumMember]
		SharePoint2010b
	}
}
