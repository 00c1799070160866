/*
 * Tests how activation keys travel between the farm file and an ActivationContext. Each test first
 * points the farm at a fresh copy with Farm.UseCopy, gets providers from Farm.Provider, and checks
 * what Verify, DetectCurrentContext and the providers' save and load calls return. Activate is the
 * shared path: it loads the site collection's activation data, signs it with the given master
 * key's private key, saves it through one context, and verifies it through a new context against
 * Master's public key.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Renrivan.SharePoint.Licensing;
using Xunit;

namespace Renrivan.Licensing.SharePoint.Tests
{
	public class ActivationContextTests
	{
		/// <summary>
		/// The product identifier under which every key in these tests is saved, loaded and signed.
		/// </summary>
		private const string Identifier = "Renrivan.Product";
		/// <summary>
		/// Shared by every test in the class; Activate always verifies against this key, whichever
		/// key did the signing.
		/// </summary>
		private static readonly ActivationMasterKey Master = new ActivationMasterKey();

		[Fact]
		public void VerifyTellsMissingValidExpiredAndInvalidKeys()
		{
			// A fresh copy ensures that no key saved by an earlier test is present, so the first
			// Verify finds none.
			Farm.UseCopy();

			Assert.Equal(ActivationState.MissingKey, new ActivationContext(Farm.Provider(ActivationScope.SiteCollection), Identifier).Verify(Master.PublicKey));
			// Each Activate saves over the key that the previous one left in the same site
			// collection. A null expiry still verifies as Valid, while yesterday's date gives
			// TrialExpired.
			Assert.Equal(ActivationState.Valid, Activate(Master, DateTime.UtcNow.Date.AddDays(30)));
			Assert.Equal(ActivationState.Valid, Activate(Master, null));
			Assert.Equal(ActivationState.TrialExpired, Activate(Master, DateTime.UtcNow.Date.AddDays(-1)));
			// A signature from a different master key does not verify against Master.PublicKey.
			using (ActivationMasterKey other = new ActivationMasterKey())
				Assert.Equal(ActivationState.InvalidKey, Activate(other, DateTime.UtcNow.Date.AddDays(30)));
		}

		[Fact]
		public void DetectCurrentContextTakesTheFirstProviderHoldingAKeyElseTheFallback()
		{
			Farm.UseCopy();
			ActivationData data = new ActivationData();

			// No provider in the fresh farm holds a key yet, so the fallback web application
			// provider is the one chosen.
			Detect().Load(data);
			Assert.Equal(ActivationScope.WebApplication, data.Scope);

			// This saves a key in the last site collection, the third provider in Detect's list,
			// so the farm and server providers are passed over.
			Activate(Master, null);
			ActivationContext found = Detect();
			found.Load(data);
			Assert.Equal(ActivationScope.SiteCollection, data.Scope);
			Assert.Equal(SPWebService.ContentService.WebApplications.Last().Sites.Last().ID, data.SiteCollectionId);
			Assert.Equal(ActivationState.Valid, found.Verify(Master.PublicKey));
		}

		[Theory]
		[InlineData(ActivationScope.EntireFarm)]
		[InlineData(ActivationScope.SingleServer)]
		[InlineData(ActivationScope.WebApplication)]
		[InlineData(ActivationScope.SiteCollection)]
		public void ProviderSavesKeyAndExpiryForAFreshFarmToRead(ActivationScope scope)
		{
			string path = Farm.UseCopy();
			// The key does not have to be a valid signature, because the provider stores it and
			// hands it back as given.
			ActivationKey key = ActivationKey.Parse("0A:FF:10");
			DateTime validUntil = new DateTime(2030, 1, 31);

			Farm.Provider(scope).SaveActivation(Identifier, validUntil, key);
			// A provider from Farm.Provider reads the farm file anew, so what it returns is what
			// SaveActivation wrote.
			IActivationProvider fresh = Farm.Provider(scope);
			ActivationData data = fresh.LoadData(Identifier);

			Assert.Equal(key, fresh.LoadKey(Identifier));
			Assert.Equal(validUntil, data.ValidUntil);
			Assert.Equal(scope, data.Scope);
			Assert.Equal(SPFarm.Local.Id, data.FarmId);
			Guid centralAdministration = (Guid)XDocument.Load(path).Root.Attribute("centralAdministrationId");
			// The expected value is the id's bytes as upper-case hex with the dashes from
			// BitConverter.ToString removed, so "0A-FF" becomes "0AFF".
			Assert.Equal(BitConverter.ToString(centralAdministration.ToByteArray()).Replace("-", ""), data.SecurityIdentifier);
			Assert.Null(fresh.LoadKey("Renrivan.Other"));

			// Saving a null expiry and a null key clears both values for the identifier.
			fresh.SaveActivation(Identifier, null, null);
			Assert.Null(Farm.Provider(scope).LoadKey(Identifier));
			Assert.Null(Farm.Provider(scope).LoadData(Identifier).ValidUntil);
		}

		[Fact]
		public void ContextConstructorsTakeTheirTargetFromTheSiteOfTheContext()
		{
			Farm.UseCopy();
			SPSite site = SPWebService.ContentService.WebApplications.Last().Sites.Last();
			// Each context constructor takes its target from the site of this context. The single
			// server provider is the exception, taking its server as an argument.
			SPContext context = SPContext.GetContext(site.RootWeb);
			SPServer server = SPFarm.Local.Servers.First();

			Assert.Equal(site.ID, new SiteCollectionActivationProvider(context).LoadData(Identifier).SiteCollectionId);
			Assert.Equal(site.WebApplication.Id, new WebApplicationActivationProvider(context).LoadData(Identifier).WebApplicationId);
			Assert.Equal(SPFarm.Local.Id, new EntireFarmActivationProvider(context).LoadData(Identifier).FarmId);
			Assert.Equal(server.Id, new SingleServerActivationProvider(context, server).LoadData(Identifier).ServerId);
		}

		private static ActivationContext Detect()
		{
			// DetectCurrentContext takes the first provider in this order that holds a key; the
			// web application provider is passed separately as the fallback.
			IActivationProvider[] providers = { Farm.Provider(ActivationScope.EntireFarm), Farm.Provider(ActivationScope.SingleServer), Farm.Provider(ActivationScope.SiteCollection) };
			return ActivationContext.DetectCurrentContext(providers, Farm.Provider(ActivationScope.WebApplication), Identifier);
		}

		private static ActivationState Activate(ActivationMasterKey signer, DateTime? validUntil)
		{
			ActivationContext context = new ActivationContext(Farm.Provider(ActivationScope.SiteCollection), Identifier);
			ActivationData data = new ActivationData();
			// Loading fills in the site collection's ids and scope, so the text that gets signed
			// matches what Verify builds later.
			context.Load(data);
			// The expiry is set on the data before signing because the signature covers it, and
			// the same value is passed to Save.
			data.ValidUntil = validUntil;
			using (ActivationManager manager = new ActivationManager(signer.PrivateKey))
				context.Save(validUntil, manager.GenerateActivationKey(data));
			return new ActivationContext(Farm.Provider(ActivationScope.SiteCollection), Identifier).Verify(Master.PublicKey);
		}
	}
}
