using System.Runtime.Serialization;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Defines the scope to which an activation applies.
	/// </summary>
	[DataContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/")]
	public enum ActivationScope
	{
		/// <summary>
		/// The activation applies to the entire farm.
		/// </summary>
		[EnumMember]
		EntireFarm,
		/// <summary>
		/// The activation applies to a single web application. Members carry no explicit values,
		/// so inserting one shifts the numbers of those after it.
		/// </summary>
		[EnumMember]
		WebApplication,
		/// <summary>
		/// The activation applies to a single site collection.
		/// </summary>
		[EnumMember]
		SiteCollection,
		/// <summary>
		/// The activation applies to a single server.
		/// </summary>
		[EnumMember]
		SingleServer
	}
}
