/*
 * Gives ProtectedObjectDefinitionNames one private nested class per definition, each with a single
 * property named after the class plus ObjectDefinition. Two kinds sit side by side.
 * Expression-bodied properties return a DefaultObjectDefinitions member on every read. Get-only
 * auto-properties build their new() instance, with only Name set, once when the nested class is
 * initialized, and return it every time after that. Nested types without an access modifier are
 * private, so only code inside ProtectedObjectDefinitionNames reaches them.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// The definitions that <see cref="ProtectedObjectDefinitionNames"/> reads its names from: the
/// built-in ones from <see cref="DefaultObjectDefinitions"/> (by table id where the names differ,
/// as <see cref="ProtectedObjectDefinitionTables"/> shows: bills are invoices, documents are
/// attachments, addresses are postal addresses), the rest named here.
/// </summary>
public static partial class ProtectedObjectDefinitionNames
{
	static class Activity { public static DefaultObjectDefinition ActivityObjectDefinition => DefaultObjectDefinitions.Activity; }
	static class Address { public static DefaultObjectDefinition AddressObjectDefinition => DefaultObjectDefinitions.PostalAddress; }
	/// <summary>
	/// Billing Entry is built here with only Name set, and every read returns that same instance,
	/// not a fresh one.
	/// </summary>
	static class BillingEntry { public static DefaultObjectDefinition BillingEntryObjectDefinition { get; } = new() { Name = "Billing Entry" }; }
	static class Bill { public static DefaultObjectDefinition BillObjectDefinition => DefaultObjectDefinitions.Invoice; }
	static class BillingCode { public static DefaultObjectDefinition BillingCodeObjectDefinition { get; } = new() { Name = "Billing Code" }; }
	static class Call { public static DefaultObjectDefinition CallObjectDefinition { get; } = new() { Name = "Call" }; }
	static class Contact { public static DefaultObjectDefinition ContactObjectDefinition => DefaultObjectDefinitions.Contact; }
	static class Credit { public static DefaultObjectDefinition CreditObjectDefinition => DefaultObjectDefinitions.Credit; }
	/// <summary>
	/// Credit distributions map to CreditAllocation, emails to EmailAddress and payment
	/// distributions to PaymentAllocation.
	/// </summary>
	static class CreditDistribution { public static DefaultObjectDefinition CreditDistributionObjectDefinition => DefaultObjectDefinitions.CreditAllocation; }
	static class DocumentCode { public static DefaultObjectDefinition DocumentCodeObjectDefinition { get; } = new() { Name = "Document Code" }; }
	static class Document { public static DefaultObjectDefinition DocumentObjectDefinition => DefaultObjectDefinitions.Attachment; }
	static class Email { public static DefaultObjectDefinition EmailObjectDefinition => DefaultObjectDefinitions.EmailAddress; }
	static class Matter { public static DefaultObjectDefinition MatterObjectDefinition => DefaultObjectDefinitions.Matter; }
	static class Note { public static DefaultObjectDefinition NoteObjectDefinition => DefaultObjectDefinitions.Note; }
	static class Payment { public static DefaultObjectDefinition PaymentObjectDefinition => DefaultObjectDefinitions.Payment; }
	static class PaymentDistribution { public static DefaultObjectDefinition PaymentDistributionObjectDefinition => DefaultObjectDefinitions.PaymentAllocation; }
	/// <summary>
	/// The nested class is PracticeAreaCategory, but the Name it sets is "Practice Area", so the
	/// class name and the definition name differ.
	/// </summary>
	static class PracticeAreaCategory { public static DefaultObjectDefinition PracticeAreaCategoryObjectDefinition { get; } = new() { Name = "Practice Area" }; }
	static class ParticipatingContact { public static DefaultObjectDefinition ParticipatingContactObjectDefinition { get; } = new() { Name = "Participating Contact" }; }
	static class User { public static DefaultObjectDefinition UserObjectDefinition => DefaultObjectDefinitions.User; }
	static class UserCategory { public static DefaultObjectDefinition UserCategoryObjectDefinition { get; } = new() { Name = "User Category" }; }
}
