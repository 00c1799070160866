/*
 * Tests the key types and signing: LicenseKey's text form, ActivationKey's colon-separated hex
 * form, and ActivationManager signing ActivationData with a master key's private key and verifying
 * with the public key. Data builds activation data for a scope with new random ids and a fixed
 * expiry, and Sign signs it with the shared Master. Verify rebuilds that data with the same ids,
 * applies one change, and checks the original key against the result. Each assertion therefore
 * shows whether a given field is covered by the signature.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace Renrivan.Licensing.SharePoint.Tests
{
	public class LicensingTests
	{
		private static readonly ActivationMasterKey Master = new ActivationMasterKey();

		[Fact]
		public void NewLicenseKeyRoundTripsThroughItsText()
		{
			LicenseKey key = LicenseKey.NewKey();
			string text = key.ToString();

			// The text is six blocks of five characters drawn from A to Z and 2 to 9, joined by
			// dashes.
			Assert.Matches("^([A-Z2-9]{5}-){5}[A-Z2-9]{5}$", text);
			Assert.Equal(key, LicenseKey.Parse(text));
			Assert.True(key == LicenseKey.Parse(text));
			// Two newly generated keys differ.
			Assert.NotEqual(key, LicenseKey.NewKey());
		}

		/// <summary>
		/// The cases are seven blocks, five blocks, a block of six, a block of four, a stray 'O',
		/// '1' or lower-case 'l', and empty text. The 'O' would pass the pattern checked above, yet
		/// Parse still rejects it.
		/// </summary>
		[Theory]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-45678-9ABCD")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-456789")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-4567")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-4567O")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-45671")]
		[InlineData("ABCDE-FGHJK-MNPQR-STUVW-XYZ23-4567l")]
		[InlineData("")]
		public void LicenseKeyParseRejectsMalformedText(string text)
		{
			Assert.ThrowsAny<ArgumentException>(() => LicenseKey.Parse(text));
		}

		[Fact]
		public void MasterKeySignsWithItsPrivateKeyAndVerifiesWithItsPublicKey()
		{
			// <D> is the private exponent element in .NET's RSA key XML, so only the private key
			// carries it.
			Assert.DoesNotContain("<D>", Master.PublicKey);
			Assert.Contains("<D>", Master.PrivateKey);

			ActivationData data = Data(ActivationScope.SiteCollection);
			ActivationKey key = Sign(data);
			ActivationKey parsed = ActivationKey.Parse(key.ToString());

			Assert.Equal(key, parsed);
			Assert.Equal("0A:FF", ActivationKey.Parse("0A:FF").ToString());
			using (ActivationManager manager = new ActivationManager(Master.PublicKey))
			{
				Assert.True(manager.VerifyActivationKey(data, parsed));
				// A manager built from the public key alone can verify, but throws when asked to
				// sign.
				Assert.ThrowsAny<CryptographicException>(() => manager.GenerateActivationKey(data));
			}
			using (ActivationMasterKey other = new ActivationMasterKey())
			using (ActivationManager manager = new ActivationManager(other.PublicKey))
				Assert.False(manager.VerifyActivationKey(data, key));
		}

		[Theory]
		[InlineData(ActivationScope.EntireFarm, "FarmId", "WebApplicationId")]
		[InlineData(ActivationScope.WebApplication, "WebApplicationId", "SiteCollectionId")]
		[InlineData(ActivationScope.SiteCollection, "SiteCollectionId", "ServerId")]
		[InlineData(ActivationScope.SingleServer, "ServerId", "SiteCollectionId")]
		public void SignedTextCoversTheIdsOfItsScopeAndTheExpiryDate(ActivationScope scope, string covered, string ignored)
		{
			ActivationData data = Data(scope);
			ActivationKey key = Sign(data);

			// Changing the id of another scope, or the case of the identifier, leaves the
			// signature valid.
			Assert.True(Verify(data, key, d => typeof(ActivationData).GetProperty(ignored).SetValue(d, Guid.NewGuid())));
			Assert.True(Verify(data, key, d => d.Identifier = d.Identifier.ToLowerInvariant()));
			// Changes to the scope's own id, the expiry (moved or removed) or SecurityIdentifier
			// all break verification.
			Assert.False(Verify(data, key, d => typeof(ActivationData).GetProperty(covered).SetValue(d, Guid.NewGuid())));
			Assert.False(Verify(data, key, d => d.ValidUntil = d.ValidUntil.Value.AddDays(1)));
			Assert.False(Verify(data, key, d => d.ValidUntil = null));
			Assert.False(Verify(data, key, d => d.SecurityIdentifier = "00"));
		}

		[Fact]
		public void ActivationTextNeedsAnIdentifierAndAKnownScope()
		{
			ActivationData data = Data(ActivationScope.EntireFarm);
			// A scope value outside those used here, or a null identifier, makes signing throw
			// InvalidOperationException.
			data.Scope = (ActivationScope)7;
			Assert.Throws<InvalidOperationException>(() => Sign(data));
			data = Data(ActivationScope.EntireFarm);
			data.Identifier = null;
			Assert.Throws<InvalidOperationException>(() => Sign(data));
		}

		private static ActivationData Data(ActivationScope scope)
		{
			return new ActivationData
			{
				Identifier = "Renrivan.Product",
				SecurityIdentifier = "A1B2",
				FarmId = Guid.NewGuid(),
				WebApplicationId = Guid.NewGuid(),
				SiteCollectionId = Guid.NewGuid(),
				ServerId = Guid.NewGuid(),
				Scope = scope,
				ValidUntil = new DateTime(2030, 6, 30)
			};
		}

		private static ActivationKey Sign(ActivationData data)
		{
			using (ActivationManager manager = new ActivationManager(Master.PrivateKey))
				return manager.GenerateActivationKey(data);
		}

		private static bool Verify(ActivationData data, ActivationKey key, Action<ActivationData> change)
		{
			// Data gives new random ids, so the four ids are copied over. Identifier,
			// SecurityIdentifier and ValidUntil already match, because Data always sets the same
			// values.
			ActivationData changed = Data(data.Scope);
			changed.FarmId = data.FarmId;
			changed.WebApplicationId = data.WebApplicationId;
			changed.SiteCollectionId = data.SiteCollectionId;
			changed.ServerId = data.ServerId;
			change(changed);
			using (ActivationManager manager = new ActivationManager(Master.PublicKey))
				return manager.VerifyActivationKey(changed, key);
		}
	}
}
