using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.Seltalio.Agents;

// Names the caches use that no part holds; each is written from what its callers read.

/// <summary>
/// The picklist values that the status and category caches pick out by name.
/// </summary>
public static class Matter_StatusValues
{
	public const string Open = "Open";
	public const string Closed = "Closed";
	public const string Pending = "Pending";
}

public static class Intake_StatusValues
{
	public const string Open = "Open";
	public const string Retained = "Retained";
	public const string Canceled = "Canceled";
}

public static class Role_CategoryValues
{
	public const string Client = "Client";
	public const string Other = "Other";
}

public static class ExpenseActivity_StatusValues
{
	public const string Paid = "Paid";
	public const string Unpaid = "Unpaid";
}

/// <summary>
/// The names of the user profiles that loaded users can be given.
/// </summary>
public static class TextConstants
{
	public const string Admin = "System Administrator";
	public const string Seltalio_PowerUser = "Seltalio Power User";
	public const string Seltalio_StandardUser = "Seltalio Standard User";
	public const string Seltalio_Attorney = "Seltalio Attorney";
	public const string Seltalio_Partner = "Seltalio Partner";
}

/// <summary>
/// Query conditions the object queries add to their requests.
/// </summary>
public static class EndpointFilterClauses
{
	/// <summary>
	/// Task entries are the tasks that are not e-mails, which are read as communications.
	/// </summary>
	public const string TaskEntry_SobjectTypes = "TaskSubtype != 'Email'";
}

internal static class StringExtensions_IsText
{
	/// <summary>
	/// Whether the text is the other text, compared as <see cref="RegionalizedString"/> compares.
	/// </summary>
	public static bool IsText(this string? This, string? Other) => This.AsText().Equals(Other);
}

/// <summary>
/// The tables whose record ids the table name resolver turns into references to stored records,
/// named as the resolver names them: each is the table the stored records of that kind are read
/// from (contacts from accounts, invoices from bills, practice areas from case types, matters
/// from matters and intakes, users from users). The last three lead to no stored record kind.
/// </summary>
internal static class MigrationDbContextTablesExtensions
{
	extension(MigrationDbContextTables)
	{
		public static string CONTACT2 => EndpointTables.Account;
		public static string LEAD => EndpointTables.Bill;
		public static string CASE => EndpointTables.CaseType;
		public static string DAMAGES => EndpointTables.Damage;
		public static string EXPENSE => EndpointTables.ExpenseActivity;
		public static string LIT_X_PROCESS => EndpointTables.Intake;
		public static string MATTER => EndpointTables.Matter;
		public static string PERSON_LOOKUP => EndpointTables.User;
		public static string MEDICAL => "seltalio_pm__Medical__c";
		public static string INSURANCEPOLICY => "seltalio_pm__Insurance_Policy__c";
		public static string PROVIDERPROTECTION => "seltalio_pm__Provider_Protection__c";
	}
}

public static class TableNameResolverExtensions
{
	/// <summary>
	/// Each id that resolves to a parent, with the record kind it maps to; blank ids and ids that
	/// give no parent are left out.
	/// </summary>
	public static IEnumerable<(string Id, string KeyPart)> GetParents(this TableNameResolverBase This, params IEnumerable<string?> Ids)
	{
		foreach (var Id in Ids.EmptyIfNull().WhereIsNotBlank())
		{
			if (This.GetParent(Id!) is { Id: var ParentId, KeyPart: var KeyPart } && ParentId.IsNotBlank() && KeyPart.IsNotBlank())
				yield return (ParentId, KeyPart);
		}
	}
}
