/*
 * Serves as the shared base for the Affinity extract agents. It reads rows of one type from the
 * legacy database and gives subclasses helpers that turn legacy user reference codes, client ids
 * and matter file ids into target ids, using caches set at construction. It also holds fixed
 * custom field names that subclasses use as field subjects. Subclasses supply the conversion of
 * each row, and the base supplies the default row source.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using Tasks = System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

/// <summary>
/// TOptions has to be a reference type, and agent arguments are fixed to NoAgentArgs.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Builds a user id by handing the nullable legacy id to Frame.PrefixId under the Users kind,
	/// so each helper below that resolves a user goes through the same prefixing.
	/// </summary>
	protected static string GetUserId(long? UserId)
		=> Frame.PrefixId(MigrationModelKind.Users, UserId);

	/// <summary>
	/// A new id of its own, for a record that the source gives none.
	/// </summary>
	protected static string Guid()
		=> System.Guid.NewGuid().ToString();

	/// <summary>
	/// Looks the reference code up in the user cache and takes the first match. With no match the
	/// result is an empty string, not null, so callers always get a string.
	/// </summary>
	protected string GetUserId_ByReferenceCode(string ReferenceCode)
	{
		var ReferenceCodeNumber = string.Empty;
		if (Users_ByReferenceCode.ByIds[ReferenceCode].FirstOrDefault() is var User and not null)
		{
			ReferenceCodeNumber = GetUserId(User.Id);
		}

		return ReferenceCodeNumber;
	}

	/// <summary>
	/// Unlike the user lookup, a miss here falls back to the raw client id. The result is the first
	/// cached contact's Id when one is found and the input id otherwise, both turned to text by
	/// ToStringSafe.
	/// </summary>
	protected string GetContactId_ByClientId(long? ClientId)
	{
		var ClientNumber = ClientId;
		if (ContactCache_ByClientId.ByIds[ClientId].FirstOrDefault() is var Client and not null)
		{
			ClientNumber = Client.Id;
		}

		return ClientNumber.ToStringSafe();
	}

	/// <summary>
	/// A miss leaves FileNumber at its default, a null long, before it is turned to text. A hit
	/// uses the first cached matter's Id.
	/// </summary>
	protected string GetMatterId_ByReferenceCode(string FileId)
	{
		long? FileNumber = default;
		if (MatterCache_ByReferenceCode.ByIds[FileId].FirstOrDefault() is var Matter and not null)
		{
			FileNumber = Matter.Id;
		}

		return FileNumber.ToStringSafe();
	}

	/// <summary>
	/// By default each agent streams every TData row straight from the legacy database.
	/// StaticDataAgent overrides this to build rows of its own.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
		=> LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// Each value is its own property name through nameof, so Custom_Contact_Tfn holds the text
	/// Custom_Contact_Tfn. Renaming a property changes the field subject and id built from it.
	/// </summary>
	protected static string Custom_Client_BusinessSource { get; } = nameof(Custom_Client_BusinessSource);
	protected static string Custom_Client_Code { get; } = nameof(Custom_Client_Code);
	protected static string Custom_Client_Introduced { get; } = nameof(Custom_Client_Introduced);
	protected static string Custom_Client_IntroducerReferenceCode { get; } = nameof(Custom_Client_IntroducerReferenceCode);
	protected static string Custom_Client_Name_Contact { get; } = nameof(Custom_Client_Name_Contact);
	protected static string Custom_Client_PartnerReferenceCode { get; } = nameof(Custom_Client_PartnerReferenceCode);
	protected static string Custom_Contact_BsbNumber { get; } = nameof(Custom_Contact_BsbNumber);
	protected static string Custom_Contact_EftAccountName { get; } = nameof(Custom_Contact_EftAccountName);
	protected static string Custom_Contact_International_AccountNumber { get; } = nameof(Custom_Contact_International_AccountNumber);
	protected static string Custom_Contact_International_BranchCode { get; } = nameof(Custom_Contact_International_BranchCode);
	protected static string Custom_Contact_Name_Long { get; } = nameof(Custom_Contact_Name_Long);
	protected static string Custom_Contact_Name_Search { get; } = nameof(Custom_Contact_Name_Search);
	protected static string Custom_Contact_Name_Short { get; } = nameof(Custom_Contact_Name_Short);
	protected static string Custom_Contact_Name_Title { get; } = nameof(Custom_Contact_Name_Title);
	protected static string Custom_Contact_SwiftCode { get; } = nameof(Custom_Contact_SwiftCode);
	protected static string Custom_Contact_Tfn { get; } = nameof(Custom_Contact_Tfn);
	protected static string Custom_Matter_BillingPlan { get; } = nameof(Custom_Matter_BillingPlan);
	protected static string Custom_Matter_Billing_Trigger { get; } = nameof(Custom_Matter_Billing_Trigger);
	protected static string Custom_Matter_Country { get; } = nameof(Custom_Matter_Country);
	protected static string Custom_Matter_DebtorContact { get; } = nameof(Custom_Matter_DebtorContact);
	protected static string Custom_Matter_EmployeeDepartment { get; } = nameof(Custom_Matter_EmployeeDepartment);
	protected static string Custom_Matter_LabelCode { get; } = nameof(Custom_Matter_LabelCode);
	protected static string Custom_Matter_Party1 { get; } = nameof(Custom_Matter_Party1);
	protected static string Custom_Matter_Party2 { get; } = nameof(Custom_Matter_Party2);
	protected static string Custom_Matter_Party3 { get; } = nameof(Custom_Matter_Party3);
	protected static string Custom_Matter_ReviewDate { get; } = nameof(Custom_Matter_ReviewDate);
	protected static string Custom_Matter_TypeGroup { get; } = nameof(Custom_Matter_TypeGroup);
	protected static string PrecedentDocumentCategoryId { get; } = nameof(PrecedentDocumentCategoryId);

	/// <summary>
	/// These are required init-only dependencies: each must be set when the agent is created, and
	/// only the agent and its subclasses can read them.
	/// </summary>
	public required LegacyDatabase LegacyDb
	{
		protected get;
		init;
	}

	public required Target_TimeZone_Resolved TargetTimeZone
	{
		protected get;
		init;
	}

	public required UserCache_ByReferenceCode Users_ByReferenceCode
	{
		protected get;
		init;
	}

	public required ContactCache_ByClientId ContactCache_ByClientId
	{
		protected get;
		init;
	}

	public required MatterCache_ByReferenceCode MatterCache_ByReferenceCode
	{
		protected get;
		init;
	}
}
