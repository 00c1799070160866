/*
 * Describes what an activation is bound to and turns it into the exact text that is signed and
 * verified. LoadActivationText joins the identifier, the security identifier, the ids the scope
 * requires and the optional expiry day. A key therefore matches only data that produces the same
 * text. Name does not enter the text.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;

namespace Renrivan.Licensing.SharePoint {
	[DataContract(Namespace = "http://schemas.renrivan.eu/Licensing/SharePoint/")]
	public sealed class ActivationData : IActivationData {
		[DataMember]
		public String Identifier {
			get;
			set;
		}

		[DataMember]
		public String Name {
			get;
			set;
		}

		[DataMember]
		public Guid FarmId {
			get;
			set;
		}

		[DataMember]
		public Guid WebApplicationId {
			get;
			set;
		}

		[DataMember]
		public Guid SiteCollectionId {
			get;
			set;
		}

		[DataMember]
		public Guid ServerId {
			get;
			set;
		}

		[DataMember]
		public String SecurityIdentifier {
			get;
			set;
		}

		[DataMember]
		public ActivationScope Scope {
			get;
			set;
		}

		[DataMember]
		public DateTime? ValidUntil {
			get;
			set;
		}

		#region IActivationData Members

		/// <summary>
		/// Explicit implementation, reachable only through IActivationData. The parts are joined
		/// without separators.
		/// </summary>
		String IActivationData.LoadActivationText() {
			if (String.IsNullOrEmpty(Identifier)) {
				throw new InvalidOperationException("Invalid identifier.");
			}

			if (String.IsNullOrEmpty(SecurityIdentifier)) {
				throw new InvalidOperationException("Invalid security identifier.");
			}

			var builder = new StringBuilder();
			builder.Append(Identifier.ToUpperInvariant());
			builder.Append(SecurityIdentifier.ToUpperInvariant());

			// Fields outside the scope are ignored; for example, a WebApplication-scope key stays
			// valid whatever SiteCollectionId holds. Each Guid in "N" form is 32 hex digits
			// without hyphens, uppercased so that case never affects the text.
			switch (this.Scope) {
				case ActivationScope.EntireFarm:
					builder.Append(FarmId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					break;
				case ActivationScope.WebApplication:
					builder.Append(FarmId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					builder.Append(WebApplicationId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					break;
				case ActivationScope.SiteCollection:
					builder.Append(FarmId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					builder.Append(WebApplicationId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					builder.Append(SiteCollectionId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					break;
				case ActivationScope.SingleServer:
					builder.Append(FarmId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					builder.Append(ServerId.ToString("N", CultureInfo.InvariantCulture).ToUpperInvariant());
					break;
				// An undefined scope value throws rather than producing text that names no target.
				default:
					throw new InvalidOperationException("Invalid scope.");
			}

			if (this.ValidUntil != null) {
				// Only the day enters the text, so any two times within the same day produce the
				// same text.
				builder.Append(this.ValidUntil.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
			}

			return builder.ToString();
		}

		#endregion
	}
}
