/*
 * Walks bank transactions already grouped by contact id and bank account id, joins each group to
 * its cached contact and bank account, and emits one GL activity packet carrying the group's net
 * balance. GetItemsAsync builds one context per group whose contact and bank account both resolve,
 * and ConvertItemAsync turns each context into at most one packet. The context record holds the
 * joined data and prints it for display.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

using static Strings;

internal class ContactTrustAccountBalanceAgent
	: Agent<ContactTrustAccountBalanceContext, UniversalMigrator.Agents.Include_ContactTrustAccountBalance>
{
	public required ContactApiCache Contacts { protected get; init; }
	public required BankAccountApiCache BankAccounts { protected get; init; }
	public required ContactBankTransactionCache ContactBankTransactions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactTrustAccountBalanceContext Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		// Net balance is funds in minus funds out over the group, e.g. (100 in, 0 out) and (0 in,
		// 30 out) give 70; an empty group gives 0.
		var balance = Input.BankTransactions.Sum(x => x.Funds_In - x.Funds_Out);

		// Zero balances yield nothing, so a settled contact gets no packet.
		if (balance != 0)
		{
			yield return new Frame<GlActivityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId (
						$"{Input.Contact.Id}",
						$"{Input.BankAccount.Id}"
					),
					Description = Input.Contact.Name ?? S.AccountAutoCreatedDescription,
					Amount = balance,
					Parent = PolymorphicIds.FromContact ($"{Input.Contact.Id}"),
					GlBankAccount =
					{
						Id = $"{Input.BankAccount?.Id}"
					}
				}
			}.Create ();
		}
	}

	protected override async IAsyncEnumerable<ContactTrustAccountBalanceContext>
		GetItemsAsync(CancellationToken Token)
	{
		foreach (var x in ContactBankTransactions.ByIds)
		{
			var (contactId, bankAccountId) = x.Key;

			// Groups whose contact or bank account is missing from the caches are skipped
			// silently, so their transactions never reach a balance.
			if (Contacts.ById.TryGetValue(contactId) is not { } contact) continue;
			if (BankAccounts.ById.TryGetValue(bankAccountId) is not { } bankAccount) continue;

			var value = new ContactTrustAccountBalanceContext
			{
				Contact = contact,
				BankAccount = bankAccount,
				BankTransactions = [.. x.ToArray ()]
			};

			yield return value;
		}
	}
}

internal record ContactTrustAccountBalanceContext : DisplayRecord
{



	public ContactTrustAccountBalanceContext ()
	{
	}

	/// <summary>
	/// Copy constructor used by record with-expressions; it assigns all three required members,
	/// hence the attribute.
	/// </summary>
	[SetsRequiredMembers]
	protected ContactTrustAccountBalanceContext (ContactTrustAccountBalanceContext original)
		: base (original)
	{
		Contact = original.Contact;
		BankAccount = original.BankAccount;
		BankTransactions = original.BankTransactions;
	}

	public required ContactJson Contact { get; init; }
	public required BankAccountJson BankAccount { get; init; }
	public required ImmutableArray<BankTransactionJson> BankTransactions { get; init; }

	public override string ToString ()
	{
		StringBuilder builder = new ();

		builder.Append (
			$"{nameof (ContactTrustAccountBalanceContext)} {{"
			);

		// PrintMembers always returns true here, so a space always precedes the closing brace.
		if (PrintMembers (builder)) builder.Append (' ');
		builder.Append ('}');

		return builder.ToString ();
	}

	protected override bool PrintMembers (StringBuilder builder)
	{
		if (base.PrintMembers (builder))
		{
			builder.Append (", ");
		}

		builder.Append (
			$"{nameof (Contact)} = "
		);

		builder.Append (Contact);

		builder.Append (
			$", {nameof (BankAccount)} = "
		);

		builder.Append (BankAccount);

		builder.Append (
			$", {nameof (BankTransactions)} = "
		);

		builder.Append (BankTransactions.ToString ());

		return true;
	}
}
