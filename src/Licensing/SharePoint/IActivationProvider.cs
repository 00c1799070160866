using System;
using Renrivan.Licensing;
using Microsoft.SharePoint;

namespace Renrivan.Licensing.SharePoint
{
	/// <summary>
	/// Defines the activation provider.
	/// </summary>
	public interface IActivationProvider
	{
		/// <summary>
		/// Loads activation data.
		/// </summary>
		/// <returns>Returns the loaded <see cref="ActivationData"/>.</returns>
		ActivationData LoadData(string identifier);
		/// <summary>
		/// Loads the activation's activation key.
		/// </summary>
		/// <returns>Returns an <see cref="ActivationKey"/>.</returns>
		ActivationKey LoadKey(string identifier);
		/// <summary>
		/// Saves the activation.
		/// </summary>
		/// <param name="validUntil">The expiration date.</param>
		/// <param name="key">The activation key.</param>
		void SaveActivation(string identifier, DateTime? validUntil, ActivationKey key);
	}
}
