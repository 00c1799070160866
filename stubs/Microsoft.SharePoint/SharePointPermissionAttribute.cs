// Stand-in for SharePoint Server 2007's object model (see README.md).
using System;
using System.Security;
using System.Security.Permissions;

namespace Microsoft.SharePoint.Security
{
	/// <summary>
	/// Declares the object model permission that a caller must hold; Mono doesn't enforce code
	/// access security, so it grants no permission of its own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = true)]
	public sealed class SharePointPermissionAttribute : CodeAccessSecurityAttribute
	{
		public SharePointPermissionAttribute(SecurityAction action) : base(action)
		{
		}

		public bool ObjectModel { get; set; }

		public override IPermission CreatePermission()
		{
			return null;
		}
	}
}
