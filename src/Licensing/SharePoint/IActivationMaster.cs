using System.ServiceModel;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Defines the WCF master side contract.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.renrivan.example/Licensing/SharePoint/", Name = "ActivationMaster")]
	public interface IActivationMaster
	{
		/// <summary>
		/// Creates a new master key.
		/// </summary>
		/// <returns>Returns the new master key.</returns>
		[OperationContract]
		MasterKeyData CreateMasterKey();
		/// <summary>
		/// Resets this service to use the specified master key.
		/// </summary>
		/// <param name="privateKey">The private key.</param>
		[OperationContract]
		void ResetMasterKey(string privateKey);
		/// <summary>
		/// Creates a license key.
		/// </summary>
		/// <returns>Returns the new license key.</returns>
		[OperationContract]
		string CreateLicenseKey();
		/// <summary>
		/// Creates a new license with the specified data.
		/// </summary>
		/// <param name="data">The license data.</param>
		[OperationContract]
		void CreateLicense(LicenseData data);
		/// <summary>
		/// Updates a license with the specified data.
		/// </summary>
		/// <param name="data">The license data.</param>
		[OperationContract]
		void UpdateLicense(LicenseData data);
		/// <summary>
		/// Loads all packages.
		/// </summary>
		[OperationContract]
		PackageDataCollection LoadPackages();
		/// <summary>
		/// Loads licenses.
		/// </summary>
		/// <param name="query">The query to use.</param>
		[OperationContract]
		LicenseDataCollection LoadLicenses(string query);
		/// <summary>
		/// Frees an allocated activation.
		/// </summary>
		/// <param name="data">The activation data.</param>
		[OperationContract]
		void FreeActivation(ActivationData data);
	}
}
