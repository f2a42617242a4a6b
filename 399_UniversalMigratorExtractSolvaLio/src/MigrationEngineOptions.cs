/*
 * Holds the settings for one extraction run over the source database, and InvokeAsync passes them
 * to a new MigrationEngine. The database comes from the inherited target settings. Each Include_
 * section below matches the records of one agent or of a group of agents, from practice areas and
 * rate classes through contacts, tasks, activities and invoices to documents.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.SolvaLio;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every section starts as a new instance, so a caller that leaves one out still gets an object
	/// and never null. Whether a default instance switches its agent on is decided by the section
	/// type, not here.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
