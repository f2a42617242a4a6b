/*
 * Holds the settings for one run of the migration engine and starts that run. Each property is an
 * init-only value of its own type: authorization settings, data insert and update settings, an
 * HTTP concurrency setting, and one Include_ property per entity kind, from users and contacts
 * through matters, invoices, activities, calendar entries and task entries. Callers build the
 * record once, and InvokeAsync hands the whole record, with a logger and cancellation token, to a
 * new MigrationEngine, whose async stream of objects is returned unchanged.
 */
using Framework;

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.SimpleLaw
{
	/// <summary>
	/// As a record, two instances compare equal when all their property values match, and a with
	/// expression gives a changed copy while leaving this one fixed.
	/// </summary>
	public record MigrationEngineOptions : InjectorEngineOptionsBase
    {
	/// <summary>
	/// The first two authorization settings are generic over the Shard and ApiClient types, so
	/// these settings are typed by those connectivity classes rather than by plain values.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

	public Data_Insert Data_Insert { get; init; }

	public Data_Update Data_Update { get; init; }

	public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }

	public Include_User Include_User { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_ActivityTag Include_ActivityTag { get; init; }

	/// <summary>
	/// Unlike the other properties, this one and the next have a protected getter: any code may set
	/// them in an object initializer, but only this record and types derived from it can read them
	/// back.
	/// </summary>
	public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

	public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }

	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }

	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

		/// <summary>
		/// A fresh MigrationEngine is created on every call, so no engine instance is shared
		/// between runs, while the same options record is passed as is, so every run started from
		/// it sees the same values.
		/// </summary>
		public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, System.Threading.CancellationToken Token)
			=> new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
