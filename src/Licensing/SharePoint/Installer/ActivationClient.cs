/*
 * Client proxy that sends license activation and license lookup calls to a remote WCF service over
 * HTTPS. The parameterless constructor joins a basic HTTP binding with transport security to the
 * address in EndpointAddress, and each method passes its arguments straight to the channel that
 * ClientBase supplies.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Renrivan.Licensing.SharePoint;

namespace Renrivan.Licensing.SharePoint.Installer
{
    public class ActivationClient :
      ClientBase<IActivationClient>, IActivationClient
    {
        private static Binding ActivationBinding
        {
            get
            {
                BasicHttpBinding result = new BasicHttpBinding();
                // Transport mode requires an https address; an http value in
                // ACTIVATION_ENDPOINT_ADDRESS makes channel creation throw.
                result.Security.Mode = BasicHttpSecurityMode.Transport;
                // No client credential is sent at the transport level.
                result.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                return result;
            }
        }

        private static EndpointAddress ActivationAddress
        {
            get
            {
                return new EndpointAddress(EndpointAddress);
            }
        }

        /// <summary>
        /// Declared after the properties but still initialized before any constructor runs, since
        /// static field initializers run first. ACTIVATION_ENDPOINT_ADDRESS and
        /// ACTIVATION_DOWNLOAD_ADDRESS, where set, take the place of the vendor's addresses.
        /// </summary>
        public static readonly Uri EndpointAddress = new Uri(Environment.GetEnvironmentVariable("ACTIVATION_ENDPOINT_ADDRESS") ?? "https://licensing.vendor.example/ActivationClient.svc");
        /// <summary>
        /// A malformed value in either variable makes new Uri throw during type initialization, so
        /// the whole type becomes unusable.
        /// </summary>
        public static readonly Uri DownloadAddress = new Uri(Environment.GetEnvironmentVariable("ACTIVATION_DOWNLOAD_ADDRESS") ?? "https://licensing.vendor.example/Download/");

        public ActivationClient()
            : base(ActivationBinding, ActivationAddress)
        {
        }

        public string CreateActivationKey(string licenseKey, ActivationData data)
        {
            // The call blocks until the service replies, and faults surface as exceptions.
            return Channel.CreateActivationKey(licenseKey, data);
        }

        public LicenseData LoadLicense(string licenseKey)
        {
            return Channel.LoadLicense(licenseKey);
        }
    }
}
