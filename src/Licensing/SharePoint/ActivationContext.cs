/*
 * Binds one licensed item, named by the identifier, to the provider that stores its activation.
 * The provider's data supplies the text to verify, and its stored key supplies the signature.
 * DetectCurrentContext picks the first provider that already holds a key, or else the fallback.
 * Verify checks the key against the public key and then the expiry, and Save writes a new key and
 * expiry through the same provider.
 */
using System;
using System.Collections.Generic;

namespace Renrivan.Licensing.SharePoint {
	public sealed class ActivationContext {
		private IActivationProvider _provider;
		private ActivationData _data;
		private ActivationKey _key;

		public ActivationContext(IActivationProvider provider, string identifier) {
			if (provider == null) {
				throw new ArgumentNullException("provider");
			}

			if (String.IsNullOrEmpty(identifier)) {
				throw new ArgumentNullException("identifier");
			}

			// The key is null when nothing is stored, and Verify then reports MissingKey.
			_data = provider.LoadData(identifier);
			_key = provider.LoadKey(identifier);
			_provider = provider;
		}

		/// <summary>
		/// Used by DetectCurrentContext, which already holds the key and so skips a second LoadKey.
		/// </summary>
		private ActivationContext(IActivationProvider provider, string identifier, ActivationKey key) {
			if (key == null) {
				throw new ArgumentNullException("key");
			}

			if (provider == null) {
				throw new ArgumentNullException("provider");
			}

			if (String.IsNullOrEmpty(identifier)) {
				throw new ArgumentNullException("identifier");
			}

			_data = provider.LoadData(identifier);
			_provider = provider;
			_key = key;
		}

		public static ActivationContext DetectCurrentContext(IEnumerable<IActivationProvider> availableProviders, IActivationProvider fallbackProvider, string identifier) {
			if (availableProviders == null) {
				throw new ArgumentNullException("availableProviders");
			}

			if (fallbackProvider == null) {
				throw new ArgumentNullException("fallbackProvider");
			}

			if (String.IsNullOrEmpty(identifier)) {
				throw new ArgumentNullException("identifier");
			}

			// Providers are tried in enumeration order, and the first with a stored key wins, so
			// earlier providers take precedence.
			foreach (var provider in availableProviders) {
				var key = provider.LoadKey(identifier);

				if (key != null) {
					return new ActivationContext(provider, identifier, key);
				}
			}

			// The fallback is used even when it holds no key either.
			return new ActivationContext(fallbackProvider, identifier);
		}

		public void Load(ActivationData data) {
			if (_data == null) {
				throw new InvalidOperationException("Data missing.");
			}

			if (data == null) {
				throw new ArgumentNullException("data");
			}

			// Copies the identity fields only; ValidUntil is not copied.
			data.Name = _data.Name;
			data.Identifier = _data.Identifier;
			data.SecurityIdentifier = _data.SecurityIdentifier;
			data.FarmId = _data.FarmId;
			data.WebApplicationId = _data.WebApplicationId;
			data.SiteCollectionId = _data.SiteCollectionId;
			data.ServerId = _data.ServerId;
			data.Scope = _data.Scope;
		}

		public void Save(DateTime? validUntil, ActivationKey key) {
			if (_provider == null) {
				throw new InvalidOperationException("Provider missing.");
			}

			if (_data == null) {
				throw new InvalidOperationException("Data missing.");
			}

			// Only the in-memory ValidUntil is updated. _key keeps the key loaded at construction,
			// so Verify on this instance still checks that key.
			_provider.SaveActivation(_data.Identifier, validUntil, key);
			_data.ValidUntil = validUntil;
		}

		public ActivationState Verify(string publicKey) {
			if (String.IsNullOrEmpty(publicKey)) {
				throw new ArgumentNullException("publicKey");
			}

			if (_data == null) {
				throw new InvalidOperationException("Data missing.");
			}

			if (_key == null) {
				return ActivationState.MissingKey;
			}

			using (var manager = new ActivationManager(publicKey)) {
				if (manager.VerifyActivationKey(_data, _key)) {
					if (_data.ValidUntil != null) {
						// A ValidUntil read from storage is midnight at the start of the stored
						// day, so the state is TrialExpired from that moment on. Because the day
						// is part of the signed text, editing the stored day gives InvalidKey
						// instead.
						if (_data.ValidUntil.Value < DateTime.UtcNow) {
							return ActivationState.TrialExpired;
						}
					}

					return ActivationState.Valid;
				}

				return ActivationState.InvalidKey;
			}
		}
	}
}
