/*
 * Provides a common base for the extraction agents: each subclass streams its rows of TData from
 * the legacy database through GetItemsAsync, and the helpers here turn legacy values into target
 * ones. The helpers read injected state: the legacy database, the language preference and the user
 * cache. That state must be supplied when the agent is built, because the properties are required
 * and init-only. The folder helpers walk a cached parent chain into an ordered list and join the
 * folder subjects into a path. The static strings are the keys used for custom fields and sets on
 * contacts, matters and documents.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Required init-only properties with protected getters: whoever builds the agent must supply
	/// them, and only subclasses can read them.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required Include_LanguagePreference Include_LanguagePreference { protected get; init; }
	public required UserCache_ByReferenceCode Users_ByReferenceCode { protected get; init; }
	/// <summary>
	/// Keys for custom fields. Several values are shared by a contact key and a matter key, such as
	/// area_1, recovery_1 and title_1.
	/// </summary>
	public static string CustomContact_BankAccount1_Account { get; } = "bank_1_account";
	public static string CustomContact_BankAccount1_BIC { get; } = "bank_1_bic";
	public static string CustomContact_BankAccount1_IBAN { get; } = "bank_1_iban";
	public static string CustomContact_BankAccount1_Label { get; } = "bank_1_label";
	public static string CustomContact_BankAccount2_Account { get; } = "bank_2_account";
	public static string CustomContact_BankAccount2_BIC { get; } = "bank_2_bic";
	public static string CustomContact_BankAccount2_IBAN { get; } = "bank_2_iban";
	public static string CustomContact_BankAccount2_Label { get; } = "bank_2_label";
	public static string CustomContact_BankAccount3_Account { get; } = "bank_3_account";
	public static string CustomContact_BankAccount3_BIC { get; } = "bank_3_bic";
	public static string CustomContact_BankAccount3_IBAN { get; } = "bank_3_iban";
	public static string CustomContact_BankAccount3_Label { get; } = "bank_3_label";
	public static string CustomContact_BankAccount_Foreign_Account { get; } = "bank_foreign_account";
	public static string CustomContact_BankAccount_Foreign_Label { get; } = "bank_foreign_label";
	public static string CustomContact_CourtBox { get; } = "court_box";
	public static string CustomContact_InterestRate { get; } = "interest_rate";
	public static string CustomContact_MaximumAmount { get; } = "maximum_amount";
	public static string CustomContact_MinimumAmount { get; } = "minimum_amount";
	public static string CustomContact_Quote { get; } = "quote";
	public static string CustomContact_Rate { get; } = "rate";
	public static string CustomContact_Recovery_1 { get; } = "recovery_1";
	public static string CustomContact_Recovery_2 { get; } = "recovery_2";
	public static string CustomContact_Recovery_3 { get; } = "recovery_3";
	public static string CustomContact_Type { get; } = "type2";
	public static string Custom_Contact_Unknown_BCE { get; } = "unknown_bce";
	public static string Custom_Contact_Unknown_RCB { get; } = "unknown_rcb";
	public static string Custom_Contact_Unknown_RCSCity { get; } = "unknown_rcs_city";
	public static string Custom_Contact_Unknown_TVA { get; } = "unknown_tva";
	public static string CustomDocument_Status { get; } = "status";
	public static string CustomSetContact_BankAccount1 { get; } = "bank accounts 1";
	public static string CustomSetContact_BankAccount2 { get; } = "bank accounts 2";
	public static string CustomSetContact_BankAccount3 { get; } = "bank accounts 3";
	public static string Custom_Contact_Area_1 { get; } = "area_1";
	public static string Custom_Contact_Area_2 { get; } = "area_2";
	public static string Custom_Contact_Area_3 { get; } = "area_3";
	public static string Custom_Contact_Salutation { get; } = "salutation";
	public static string Custom_Contact_Title_1 { get; } = "title_1";
	public static string Custom_Contact_Title_2 { get; } = "title_2";
	public static string Custom_Contact_Title_3 { get; } = "title_3";
	public static string Custom_Matter_ArchiveCode { get; } = "archive_code";
	public static string Custom_Matter_Area_1 { get; } = "area_1";
	public static string Custom_Matter_Area_2 { get; } = "area_2";
	public static string Custom_Matter_Area_3 { get; } = "area_3";
	public static string Custom_Matter_BillingMethod { get; } = "billing_method";
	public static string Custom_Matter_FlatFeeRate { get; } = "flat_fee_rate";
	public static string Custom_Matter_IsFlatFee { get; } = "is_flat_fee";
	public static string Custom_Matter_MaxBudget { get; } = "max_budget";
	public static string Custom_Matter_Recovery_1 { get; } = "recovery_1";
	public static string Custom_Matter_Recovery_2 { get; } = "recovery_2";
	public static string Custom_Matter_Recovery_3 { get; } = "recovery_3";
	public static string Custom_Matter_Title_1 { get; } = "title_1";
	public static string Custom_Matter_Title_2 { get; } = "title_2";
	public static string Custom_Matter_Title_3 { get; } = "title_3";
	public static string DocumentCategoryEmails { get; } = "Courriels";

	/// <summary>
	/// Picks a string from a per-language array. Each preferred index is checked against the array
	/// bounds, so negative or out-of-range indexes are dropped rather than throwing. Blank entries
	/// are then skipped, and Coalesce sees the rest in preference order. For example, with
	/// preferences [5, 1, 0] and a three-entry array whose entry 1 is blank, only entry 0 reaches
	/// Coalesce. A null preference list gives an empty sequence.
	/// </summary>
	protected string GetLanguageValue(ImmutableArray<string> Input)
	{
		var _selfOptions = Include_LanguagePreference.Value;

		return _selfOptions
			.EmptyIfNull()
			.Where(x => x >= 0 && x < Input.Length)
			.Select(x => Input[x])
			.WhereIsNotBlank()
			.Coalesce();
	}

	/// <summary>
	/// Returns null when no user has the reference code (so a link to it names no one); with
	/// duplicates the first cached user wins.
	/// </summary>
	protected long? GetUserId_ByReferenceCode(string ReferenceCode)
	{
		var _user = Users_ByReferenceCode.ByIds[ReferenceCode].FirstOrDefault();
		long? result = null;

		if (_user is not null)
		{
			result = _user.Id;
		}

		return result;
	}

	/// <summary>
	/// Joins the folder subjects in list order, which is root first when the list comes from
	/// GetDocumentFolderStack.
	/// </summary>
	protected static string GetDocumentFolderPath(LinkedList<DocumentFolder> Folders)
	{
		return Folders
			.Select(x => x.Subject)
			.JoinFolderName();
	}

	protected static string GetDocumentFolderPath(long? DocumentFolderId, DocumentFolderCache Cache)
	{
		return GetDocumentFolderPath(GetDocumentFolderStack(DocumentFolderId, Cache));
	}

	/// <summary>
	/// Climbs from the given folder to its ancestors through ParentFolderId, adding each folder at
	/// the front so the list runs root first. For example, folder 7 whose parent is 3, whose own
	/// parent is null, gives [3, 7]. The walk ends at a null id, or when an id repeats, so a parent
	/// cycle cannot loop forever.
	/// </summary>
	protected static LinkedList<DocumentFolder> GetDocumentFolderStack(long? DocumentFolderId, DocumentFolderCache Cache)
	{
		var folders = new LinkedList<DocumentFolder>();
		var visited = new HashSet<long>();
		var watch = DocumentFolderId;
		while (watch != null)
		{
			if (!visited.Add((long)watch))
			{
				break;
			}

			// When the lookup gives null, watch becomes null and the loop ends, so the folders
			// gathered so far are returned.
			var folder = Cache.ById.TryGetValue(watch);

			watch = folder?.ParentFolderId;

			if (folder != null)
			{
				folders.AddFirst(folder);
			}
		}

		return folders;
	}

	/// <summary>
	/// Each agent's items come from the legacy database's list for its data type.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}
}
