/*
 * Holds the settings for one extract run: one init-only Include_ property per kind of data,
 * covering notes, users, offices, contacts, practice areas, matters, expenses, calendar entries
 * and task entries, on top of whatever TargetMigrationEngineOptionsBase supplies. InvokeAsync
 * creates a new MigrationEngine on every call and passes it this record, the logger and the
 * cancellation token, returning the engine's async stream of objects without changing it. Because
 * the type is a record with init-only setters, callers fill the Include_ values in an object
 * initializer or a with-expression, and each copy made that way keeps its own settings.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using Framework;
namespace UniversalMigrator.Extract.CaseAdvantage;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each Include_ property has a type of the same name, so the record holds one value per data
	/// kind; a property not set in the initializer keeps its type's default, which is null for a
	/// class.
	/// </summary>
	public Include_NoteCategory				Include_NoteCategory				{ get; init; }
	public Include_NoteCategoryParticipatingMatterNote	Include_NoteCategoryParticipatingMatterNote	{ get; init; }
	public Include_User					Include_User					{ get; init; }
	public Include_Office					Include_Office					{ get; init; }
	public Include_OfficeParticipatingUser			Include_OfficeParticipatingUser			{ get; init; }
	public Include_ContactCategory				Include_ContactCategory				{ get; init; }
	public Include_ContactCategoryParticipatingContact	Include_ContactCategoryParticipatingContact	{ get; init; }
	public Include_Contact					Include_Contact					{ get; init; }
	public Include_ContactPhoneNumber			Include_ContactPhoneNumber			{ get; init; }
	public Include_ContactEmailAddress			Include_ContactEmailAddress			{ get; init; }
	public Include_ContactPostalAddress			Include_ContactPostalAddress			{ get; init; }
	public Include_ContactWebAddress			Include_ContactWebAddress			{ get; init; }
	public Include_ContactRelatedContact			Include_ContactRelatedContact			{ get; init; }
	public Include_ContactCustomFieldDefinition		Include_ContactCustomFieldDefinition		{ get; init; }
	public Include_ContactCustomFieldValue			Include_ContactCustomFieldValue			{ get; init; }
	public Include_PracticeArea				Include_PracticeArea				{ get; init; }
	public Include_Matter					Include_Matter					{ get; init; }
	public Include_MatterNote				Include_MatterNote				{ get; init; }
	public Include_MatterParticipatingUser			Include_MatterParticipatingUser			{ get; init; }
	public Include_MatterParticipatingContact		Include_MatterParticipatingContact		{ get; init; }
	public Include_MatterCustomFieldDefinition		Include_MatterCustomFieldDefinition		{ get; init; }
	public Include_MatterCustomFieldValue			Include_MatterCustomFieldValue			{ get; init; }
	public Include_ExpenseActivity				Include_ExpenseActivity				{ get; init; }
	public Include_CalendarEntry				Include_CalendarEntry				{ get; init; }
	public Include_CalendarEntryParticipatingUser		Include_CalendarEntryParticipatingUser		{ get; init; }
	public Include_CalendarEntryRelatedMatter		Include_CalendarEntryRelatedMatter		{ get; init; }
	public Include_TaskEntry				Include_TaskEntry				{ get; init; }
	public Include_TaskEntryAssignedToUser			Include_TaskEntryAssignedToUser			{ get; init; }
	public Include_TaskEntryAssignedToContact		Include_TaskEntryAssignedToContact		{ get; init; }
	public Include_TaskEntryRelatedMatter			Include_TaskEntryRelatedMatter			{ get; init; }
	/// <summary>
	/// The constructor does no work, so every setting arrives through the init setters when the
	/// record is built.
	/// </summary>
	public MigrationEngineOptions()
	{
	}
	/// <inheritdoc/>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(Options: this, Logger: Logger, Token: Token);
}
