using System;
using System.Security.Cryptography;

namespace Renrivan.Licensing
{
	/// <summary>
	/// Maintains a pair of asymmetric keys for activations by master
	/// </summary>
	public sealed class ActivationMasterKey : IDisposable
	{
		#region Data
		/// <summary>
		/// Backing store for the signature provider.
		/// </summary>
		private readonly RSACryptoServiceProvider _signatureProvider;
		#endregion

		/// <summary>
		/// Gets the public key.
		/// </summary>
		/// <value>The public key.</value>
		public string PublicKey
		{
			// false exports only the modulus and exponent, which is enough to verify signatures.
			get { return _signatureProvider.ToXmlString(false); }
		}
		/// <summary>
		/// Gets the private key.
		/// </summary>
		/// <value>The private key.</value>
		public string PrivateKey
		{
			// true includes the private parameters; the string must be kept as secret as the key
			// itself.
			get { return _signatureProvider.ToXmlString(true); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActivationMasterKey"/> class.
		/// </summary>
		public ActivationMasterKey()
		{
			// Each instance generates a fresh 1024-bit key pair. The pair is kept only if
			// PrivateKey is read and stored elsewhere.
			_signatureProvider = new RSACryptoServiceProvider(1024);
		}
		/// <summary>
		/// Releases all resources used by this <see cref="ActivationMasterKey"/>.
		/// </summary>
		public void Dispose()
		{
			_signatureProvider.Dispose();
		}
	}
}
