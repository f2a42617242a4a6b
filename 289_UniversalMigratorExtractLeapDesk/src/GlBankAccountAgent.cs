using System.Runtime.CompilerServices;
using Framework.IO.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Extensions;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Sdf;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Agent that writes <see cref="UniversalMigrator.Storage.GlBankAccountPacket"/> packets
/// into a container from LEAP Desktop Trust Office bank account records.
/// <para>
/// The bank accounts of every Trust Office record are collected and
/// de-duplicated by their <c>BankAccountGuid</c>; each one becomes a
/// GL bank account packet whose kind follows its <c>AccountUsage</c>.
/// </para>
/// </summary>
internal class GlBankAccountAgent :
	Agent <TrustOfficeJsonBankAccount, Include_Any>
{
	public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	public required TrustOfficeQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable <object> ConvertItemAsync (TrustOfficeJsonBankAccount Input, QueryExtractorInputContext InputContext)
	{
		// When the include is off, the account yields no items at all.
		if (Include_GlBankAccount.IsEnabled ()) {

			// Only usage 0 and 1 have a kind of their own; any other value, including a new one,
			// maps to the unknown account type.
			string kind =
				Input.AccountUsage switch {

					// Balance sheet bank account
					0 => Providers.CategoryFileInfoProvider.BalanceAccountType,

					// Trust monies bank account
					1 => Providers.CategoryFileInfoProvider.TrustAccountType,

					// Anything else, if anything
					_ => Providers.CategoryFileInfoProvider.UnknownAccountType
				};

			// Missing Guid, number, name or file-as values become the unspecified provider rather
			// than null.
			Frame <GlBankAccountPacket> frame =
				new () {
					Original = {
						Status = Input.Deleted ? PacketStatus.Deleted : PacketStatus.Reference,
						Id = Input.BankAccountGuid ?? Providers.UnspecifiedProvider,
						Kind = kind,
						ReferenceCode = Input.AccountNumber ?? Providers.UnspecifiedProvider,
						Subject = Input.AccountName ?? Providers.UnspecifiedProvider,
						Description = Input.NameFileAs ?? Providers.UnspecifiedProvider
					},
					Source = {
						Content = Serialize (Input)
					}
				};

			Frame <GlBankAccountPacket>? result = frame.CreateIfValid ();

			// The result of CreateIfValid is yielded with the null-forgiving operator, so when the
			// frame is not valid a null item goes into the stream.
			yield return result!;
		}
	}

	protected override async IAsyncEnumerable <TrustOfficeJsonBankAccount> GetItemsAsync (CancellationToken Token)
	{
		List <TrustOfficeJson> roots = await Cache.ToListAsync (Token).DefaultAwait ();

		// DistinctBy keeps the first account seen for each BankAccountGuid, in the order of the
		// Trust Office records, so a later record's deleted flag or name for the same account is
		// dropped. Records with a null BankAccounts list add nothing.
		IEnumerable <TrustOfficeJsonBankAccount> all =
			roots
				.SelectMany (x => x.BankAccounts.EmptyIfNull ())
				.DistinctBy (x => x.BankAccountGuid);

		foreach (TrustOfficeJsonBankAccount item in all) {
			yield return item;
		}
	}
}
