/*
 * Turns each cached Account into at most one user frame. GetItemsAsync streams accounts from
 * AccountCache, and ConvertItemAsync builds a UserPacket from the account, adding name parts and
 * an email address resolved through the contact converter and the email cache. Nothing is produced
 * when the user include is disabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro;
using UniversalMigrator.Extract.FileMakerPro.Contracts;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class AccountAgent : Agent<Account, Include_Any> {
	public required Include_User Include_User { protected get; init; }
	public required ContactToEntityConverter Converter { protected get; init; }
	public required ContactEmailAddressCache EmailAddresses { protected get; init; }
	public required AccountCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Account Input, QueryExtractorInputContext InputContext) {
		// An account without an Id falls back to LocalNameCache.ForAccounts, the same default that
		// every name part below starts with.
		var aId = Input.Id ?? LocalNameCache.ForAccounts;
		if (Include_User.IsEnabled(false)) {
			var aPrefix = LocalNameCache.ForAccounts;
			var aFirst = LocalNameCache.ForAccounts;
			var aMiddle = LocalNameCache.ForAccounts;
			var aLast = LocalNameCache.ForAccounts;
			var aSuffix = LocalNameCache.ForAccounts;
			var aEmailAddressId = LocalNameCache.ForAccounts;
			var aFullName = LocalNameCache.ForAccounts;
			var aAccountContact = Converter.ResolveToContact(Input.ContactId);
			// Name parts and email are filled only when the account's contact resolves to a
			// Person; any other entity, or none, leaves every field at the default.
			if (Converter.ResolveToEntity(Input.ContactId) is Person aPerson) {
				aPrefix = aPerson.Name_Prefix;
				aFirst = aPerson.Name_First;
				aMiddle = aPerson.Name_Middle;
				aLast = aPerson.Name_Last;
				aSuffix = aPerson.Name_Suffix;
				// Looks up the contact's email address record by its id and takes its Value,
				// falling back to the default when the lookup yields null.
				aEmailAddressId = EmailAddresses.ById.TryGetValue(aAccountContact?.ContactEmailAddressId, (ContactEmailAddress)null)?.Value ?? LocalNameCache.ForAccounts;
			};
			// Inactive accounts are not skipped but emitted with Deleted status; WithMeta attaches
			// metadata from the account through MetaResolver before Create.
			var aUser = new Frame<UserPacket> {
				Original = {
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
					Id = aId,
					FullName = aFullName,
					Prefix = aPrefix,
					FirstName = aFirst,
					MiddleName = aMiddle,
					LastName = aLast,
					Suffix = aSuffix,
					UserName = Input.UserName,
					Email = aEmailAddressId
				}
			}.WithMeta(Input, MetaResolver).Create();
			yield return aUser;
		};
		yield break;
	}

	/// <summary>
	/// Accounts come straight from the injected AccountCache; the token is not used.
	/// </summary>
	protected override IAsyncEnumerable<Account> GetItemsAsync(CancellationToken Token) {
		return Cache;
	}
}
