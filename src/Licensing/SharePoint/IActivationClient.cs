using System.ServiceModel;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Defines the WCF client side contract.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/", Name = "ActivationClient")]
	public interface IActivationClient
	{
		/// <summary>
		/// Loads a license.
		/// </summary>
		/// <param name="licenseKey">The license key.</param>
		[OperationContract]
		LicenseData LoadLicense(string licenseKey);
		/// <summary>
		/// Creates an activation key.
		/// </summary>
		/// <param name="licenseKey">The license key.</param>
		/// <param name="data">The target activation data.</param>
		[OperationContract]
		string CreateActivationKey(string licenseKey, ActivationData data);
	}
}
