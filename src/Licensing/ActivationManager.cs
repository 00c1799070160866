/*
 * Signs and checks activation text with an RSA key loaded from its XML form. The text from
 * IActivationData is UTF-8 encoded and signed with SHA-256, and the signature bytes become an
 * ActivationKey. Signing needs the private part of the key, while verifying works with the public
 * part alone. Dispose releases the provider.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Renrivan.Licensing {
	public sealed class ActivationManager : IDisposable {
		private readonly RSACryptoServiceProvider _signatureProvider;

		public ActivationManager(string masterKey) {
			// we use RSA public key master key.
			if (String.IsNullOrEmpty(masterKey)) {
				throw new ArgumentNullException("masterKey");
			}

			_signatureProvider = new RSACryptoServiceProvider();
			_signatureProvider.FromXmlString(masterKey);
		}

		public ActivationKey GenerateActivationKey(IActivationData data) {
			// signing an activation key.
			if (data == null) {
				throw new ArgumentNullException("data");
			}

			var value = data.LoadActivationText();

			if (String.IsNullOrEmpty(value)) {
				throw new InvalidOperationException("Invalid activation data.");
			}

			var bytes = Encoding.UTF8.GetBytes(value);
			// The signature is as long as the key modulus, e.g. 256 bytes for a 2048-bit key. With
			// only a public key loaded, this throws CryptographicException.
			var signature = _signatureProvider.SignData(bytes, typeof(SHA256Managed));
			return new ActivationKey(signature);
		}

		public bool VerifyActivationKey(IActivationData data, ActivationKey key) {
			if (data == null) {
				throw new ArgumentNullException("data");
			}

			if (key == null) {
				throw new ArgumentNullException("key");
			}

			var signature = key.LoadSignature();

			if (signature == null) {
				throw new InvalidOperationException("Invalid activation key.");
			}

			var value = data.LoadActivationText();

			if (String.IsNullOrEmpty(value)) {
				throw new InvalidOperationException("Invalid activation data.");
			}

			var bytes = Encoding.UTF8.GetBytes(value);
			// A mismatch returns false rather than throwing, so any change to the activation text
			// makes an issued key fail here.
			return _signatureProvider.VerifyData(bytes, typeof(SHA256Managed), signature);
		}
		
		public void Dispose() {
			_signatureProvider.Dispose();
		}
	}
}
