/*
 * Base for the LawBase extract agents. Each agent streams rows of its data type from the legacy
 * database, and subclasses turn those rows into frames. The shared static helpers build source ids
 * by prefixing a legacy key with a fixed kind string through Frame.PrefixId. That way rows from
 * different tables with the same numeric key still get distinct ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// The default input is every TData row the legacy database lists, under the caller's
	/// cancellation token; subclasses can override this to produce items another way.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
	    LegacyDb.ListAsync<TData>(Token);

	protected static string FieldName_CaseDetails_ClaimNumber => "claim-number";

	/// <summary>
	/// A new random id, for a row whose reference cannot be resolved.
	/// </summary>
	protected static string GeneratedId() => Frame.AggregateId(Frame.InternalPrefix, Guid.NewGuid().ToString("N"));

	protected static string CalendarEntrySourceId(long CalendarEntry_Id) =>
		Frame.PrefixId("calendar-entry", CalendarEntry_Id);

	protected static string InvoiceSourceId(long? Bill_Id) =>
		Frame.PrefixId("invoice", Bill_Id);

	protected static string MatterSourceId(long? Matter_Id) =>
		Frame.PrefixId("matter", Matter_Id);

	protected static string Page8SourceId(long? Page8_Id) =>
		Frame.PrefixId("page8", Page8_Id);

	protected static string ClientContactSourceId(string ClientContact_Id) =>
		Frame.PrefixId("client-contact", ClientContact_Id);

	protected static string Contact0SourceId(long? Contact0_Id) =>
		Frame.PrefixId("contact0", Contact0_Id);

	/// <summary>
	/// The id joins the key with the row's index and title, so several entries under one key stay
	/// apart; a null title counts as empty.
	/// </summary>
	protected static string Contact6SourceId(long? Contact6_Id, long Index, string Title) =>
		Frame.PrefixId("contact6", Contact6_Id, $"{Index}", Title ?? string.Empty);

	protected static string CaseDetailsSourceId(long? Page0_Serial) =>
		Frame.PrefixId("case-details", Page0_Serial);

	protected static string NotesSourceId(long? Notes_Id) =>
		Frame.PrefixId("notes", Notes_Id);

	protected static string TypeLawPracticeAreaSourceId(long? PracticeArea_Id) =>
		Frame.PrefixId("type-law-practice-area", PracticeArea_Id);

	/// <summary>
	/// No prefix here: the practice-area name itself is the id, and null becomes the empty string.
	/// </summary>
	protected static string PracticeAreaSourceId(string PracticeArea) =>
		PracticeArea ?? string.Empty;

	protected static string UserProfileSourceId(long? UserProfile_Id) =>
		Frame.PrefixId("user-profile", UserProfile_Id);
}
