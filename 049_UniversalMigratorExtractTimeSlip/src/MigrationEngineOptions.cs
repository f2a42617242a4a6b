/*
 * Holds the settings of one TimeSlips extraction as a mutable record. Every section and mapping
 * starts as its own default instance, so none is null unless a caller assigns null. InvokeAsync
 * passes the whole record to a new MigrationEngine, which runs all of its agents in one phase.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.TimeSlips;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write, and the mappings say which name fields become a contact's and a matter's
/// reference code, name and description and which one finds duplicate contacts.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every property has a public setter, so a section can be replaced after the record is built,
	/// unlike the init-only HelloSign options. A with-expression copies only the references, so the
	/// copy shares its section instances with the source, and changing a section through one
	/// changes it for both.
	/// </summary>
	public Include_User Include_User { get; set; } = new();
	public Include_UserCustomFieldCategory Include_UserCustomFieldCategory { get; set; } = new();
	/// <summary>
	/// The custom field sections come in the same five parts for users, contacts and matters: the
	/// category, the definitions that belong to each category, the definition, the preset and the
	/// value.
	/// </summary>
	public Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = new();
	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; set; } = new();
	public Include_UserCustomFieldPreset Include_UserCustomFieldPreset { get; set; } = new();
	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; set; } = new();
	public Include_TextSnippet Include_TextSnippet { get; set; } = new();
	public Include_ContactCategory Include_ContactCategory { get; set; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; set; } = new();
	/// <summary>
	/// The contact sections cover the contact itself, its notes, custom fields, related contacts,
	/// and its e-mail, phone, postal, social and web addresses.
	/// </summary>
	public Include_Contact Include_Contact { get; set; } = new();
	public Include_ContactNote Include_ContactNote { get; set; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; set; } = new();
	public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; set; } = new();
	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; set; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; set; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; set; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; set; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; set; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; set; } = new();
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; set; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; set; } = new();
	/// <summary>
	/// The matter sections follow the contact's pattern, with notes and custom fields, and add the
	/// contacts taking part in each matter.
	/// </summary>
	public Include_Matter Include_Matter { get; set; } = new();
	public Include_MatterNote Include_MatterNote { get; set; } = new();
	public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { get; set; } = new();
	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; set; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; set; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; set; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; set; } = new();
	public Include_GlBankAccount Include_GlBankAccount { get; set; } = new();
	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; set; } = new();
	public Include_ArInvoice Include_ArInvoice { get; set; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; set; } = new();
	/// <summary>
	/// Activities come as time, expense and fee entries; only time and expense entries have
	/// templates.
	/// </summary>
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; set; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; set; } = new();
	public Include_TimeActivity Include_TimeActivity { get; set; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; set; } = new();
	public Include_FeeActivity Include_FeeActivity { get; set; } = new();
	/// <summary>
	/// A rate class has two separate links: the users who belong to it and the matters it is
	/// assigned to.
	/// </summary>
	public Include_RateClass Include_RateClass { get; set; } = new();
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; set; } = new();
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; set; } = new();

	/// <summary>
	/// The initializers run for each new record, so every options record gets its own mapping
	/// objects. Changing one record's mapping leaves other records alone, except copies made with a
	/// with-expression, which share the same instances.
	/// </summary>
	public ContactDeduplicatorMapping ContactDeduplicatorMapping { get; set; } = new();
	public ContactFieldMapping ContactFieldMapping { get; set; } = new();
	public MatterFieldMapping MatterFieldMapping { get; set; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
