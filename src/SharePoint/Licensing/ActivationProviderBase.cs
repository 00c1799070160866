/*
 * Stores and reads activations in the property bag of a SharePoint web application or of the farm.
 * The base class supplies shared conversions: the farm security identifier, property names derived
 * from the item identifier, and text forms of the expiry day and key, where an empty string means
 * nothing is stored. Each provider's LoadData fills the ActivationData fields its scope signs,
 * LoadKey parses the stored key, and SaveActivation writes both values and persists them with
 * Update. The permission attributes require callers and subclasses to hold SharePoint object-model
 * permission.
 */
using System;
using System.Globalization;
using System.Text;
using System.Security;
using System.Security.Permissions;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;

namespace Renrivan.SharePoint.Licensing {
    [SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
    [SharePointPermission(SecurityAction.InheritanceDemand, ObjectModel = true)]
    public abstract class ActivationProviderBase {
        protected static string GetSecurityIdentifier(SPFarm farm) {
            if (farm == null) {
                throw new ArgumentNullException("farm");
            }

            // Identifies the farm through the Id of its central administration web application.
            var service = SPAdministrationWebApplication.GetInstanceLocalToFarm(farm);
            // ToByteArray stores the first three Guid groups little-endian, so this hex differs
            // from Guid.ToString("N"). The 16 bytes give 32 uppercase hex characters. Changing
            // this format changes every signed text and invalidates issued keys.
            var buffer = service.Id.ToByteArray();
            var builder = new StringBuilder();

            for (int i = 0; i < buffer.Length; i++)
                builder.Append(buffer[i].ToString("X2", CultureInfo.InvariantCulture));

            return builder.ToString();
        }

        protected static string FormatValidUntilValue(DateTime? value) {
            // An empty string stands for no expiry and reads back as null in GetValidUntilValue.
            return value == null ? String.Empty : value.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        protected static DateTime? GetValidUntilValue(object data) {
            // A missing or non-string property yields null, and malformed text throws
            // FormatException from ParseExact.
            var value = data as string;
            return String.IsNullOrEmpty(value) ? null : (DateTime?) DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        protected static string GetValidUntilKey(string identifier) {
            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            // For identifier "abc" this gives "hps_lic_abc_ValidUntil", a property separate from
            // the one holding the key.
            return string.Format(CultureInfo.InvariantCulture, "hps_lic_{0}_ValidUntil", identifier);
        }

        protected static string FormatActivationValue(Renrivan.Licensing.ActivationKey value) {
            return value == null ? string.Empty : value.ToString();
        }

        protected static Renrivan.Licensing.ActivationKey GetActivationValue(object data) {
            var value = data as string;
            // An empty or missing property yields null, so a key saved as null reads back as no
            // key.
            return String.IsNullOrEmpty(value) ? null : Renrivan.Licensing.ActivationKey.Parse(value);
        }

        protected static string GetActivationKey(string identifier) {
            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            // For identifier "abc" this gives "hps_lic_abc".
            return string.Format(CultureInfo.InvariantCulture, "hps_lic_{0}", identifier);
        }
    }

    [SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
    [SharePointPermission(SecurityAction.InheritanceDemand, ObjectModel = true)]
    public sealed class WebApplicationActivationProvider : ActivationProviderBase, Renrivan.Licensing.SharePoint.IActivationProvider {
        private SPWebApplication _app;

        public WebApplicationActivationProvider(SPWebApplication app) {
            if (app == null) {
                throw new ArgumentNullException("app");
            }

            _app = app;
        }

        public WebApplicationActivationProvider(Microsoft.SharePoint.SPContext context) {
            if (context == null) {
                throw new ArgumentNullException("context");
            }

            // Activations are stored on the web application of the current site.
            _app = context.Site.WebApplication;
        }

        #region IActivationProvider Members

        public Renrivan.Licensing.SharePoint.ActivationData LoadData(string identifier) {
            if (_app == null) {
                throw new InvalidOperationException("Web application missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            // FarmId and WebApplicationId are filled because the WebApplication scope signs both.
            // ServerId and SiteCollectionId stay Guid.Empty and are not signed.
            var data = new Renrivan.Licensing.SharePoint.ActivationData();
            data.Name = _app.DisplayName;
            data.Identifier = identifier;
            data.SecurityIdentifier = GetSecurityIdentifier(_app.Farm);
            data.FarmId = _app.Farm.Id;
            data.WebApplicationId = _app.Id;
            data.Scope = Renrivan.Licensing.SharePoint.ActivationScope.WebApplication;
            // Reads the expiry back from the same property that SaveActivation writes.
            data.ValidUntil = GetValidUntilValue(_app.Properties[GetValidUntilKey(identifier)]);
            return data;
        }

        public Renrivan.Licensing.ActivationKey LoadKey(string identifier) {
            if (_app == null) {
                throw new InvalidOperationException("Web application missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            return GetActivationValue(_app.Properties[GetActivationKey(identifier)]);
        }

        public void SaveActivation(string identifier, DateTime? validUntil, Renrivan.Licensing.ActivationKey key) {
            if (_app == null) {
                throw new InvalidOperationException("Web application missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            // Both properties are set before a single Update, which persists the property bag;
            // without Update the values are not stored.
            _app.Properties[GetValidUntilKey(identifier)] = FormatValidUntilValue(validUntil);
            _app.Properties[GetActivationKey(identifier)] = FormatActivationValue(key);
            _app.Update();
        }

		#endregion
	}

    [SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
    [SharePointPermission(SecurityAction.InheritanceDemand, ObjectModel = true)]
    public sealed class EntireFarmActivationProvider : ActivationProviderBase, Renrivan.Licensing.SharePoint.IActivationProvider {
        private SPFarm _farm;

        public EntireFarmActivationProvider(SPFarm farm) {
            if (farm == null) {
                throw new ArgumentNullException("farm");
            }

            _farm = farm;
        }

        public EntireFarmActivationProvider(Microsoft.SharePoint.SPContext context) {
            if (context == null) {
                throw new ArgumentNullException("context");
            }

            // Uses the farm of the current site's web application.
            _farm = context.Site.WebApplication.Farm;
        }

        #region IActivationProvider Members

        public Renrivan.Licensing.SharePoint.ActivationData LoadData(string identifier) {
            if (_farm == null) {
                throw new InvalidOperationException("Farm missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            var data = new Renrivan.Licensing.SharePoint.ActivationData();
            data.Name = _farm.DisplayName;
            data.Identifier = identifier;
            data.SecurityIdentifier = GetSecurityIdentifier(_farm);
            data.FarmId = _farm.Id;
            // Only FarmId is set, since the EntireFarm scope signs no other id.
            data.Scope = Renrivan.Licensing.SharePoint.ActivationScope.EntireFarm;
            data.ValidUntil = GetValidUntilValue(_farm.Properties[GetValidUntilKey(identifier)]);
            return data;
        }

        public Renrivan.Licensing.ActivationKey LoadKey(string identifier) {
            if (_farm == null) {
                throw new InvalidOperationException("Farm missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            return GetActivationValue(_farm.Properties[GetActivationKey(identifier)]);
        }

        public void SaveActivation(string identifier, DateTime? validUntil, Renrivan.Licensing.ActivationKey key) {
            if (_farm == null) {
                throw new InvalidOperationException("Farm missing.");
            }

            if (String.IsNullOrEmpty(identifier)) {
                throw new ArgumentNullException("identifier");
            }

            _farm.Properties[GetValidUntilKey(identifier)] = FormatValidUntilValue(validUntil);
            _farm.Properties[GetActivationKey(identifier)] = FormatActivationValue(key);
            // Same order as the web application provider: set both values, then call Update once.
            _farm.Update();
        }

		#endregion
	}
}
