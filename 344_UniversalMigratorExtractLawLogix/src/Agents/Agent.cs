/*
 * Base for the LawLogix extractor agents. Each concrete agent picks a legacy row type TData and an
 * options type, and the inherited extraction pipeline pulls its items from the legacy database
 * given at construction. The class also holds shared text read from the localization resources,
 * such as ID prefixes and custom field names. Its helpers turn legacy keys into prefixed target
 * IDs through Frame.PrefixId, so every agent builds IDs for the same kind of record the same way.
 */
namespace UniversalMigrator.Extract.LawLogix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using _ = _LocalizationResources;

/// <summary>
/// Derived agents supply TData and TOptions, while the agent argument type is fixed to NoAgentArgs
/// for every agent built on this base.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Static auto-property initializers run once per closed generic type, so each Agent&lt;TData,
	/// TOptions&gt; combination reads these resource strings once and then reuses them. The
	/// activity tag prefixes are exposed here so the helpers below and derived agents share one
	/// value.
	/// </summary>
	static protected string GetActivityTagActivityId_Prefix { get; } = _.ActivityTagActivityId_Prefix;
	static protected string GetActivityTagCostId_Prefix { get; } = _.ActivityTagCostId_Prefix;
	static protected string GetActivityTagPhaseId_Prefix { get; } = _.ActivityTagPhaseId_Prefix;
	static protected string GetActivityTagTaskId_Prefix { get; } = _.ActivityTagTaskId_Prefix;
	/// <summary>
	/// Names of custom fields written by derived agents, kept together so every agent that fills
	/// the same field uses the same name.
	/// </summary>
	static protected string CustomField_ImmigrationStatusCode { get; } = _.CustomField_ImmigrationStatusCode;
	static protected string CustomField_ImmigrationStatusOther { get; } = _.CustomField_ImmigrationStatusOther;
	static protected string CustomField_NaturalizationCertNumber { get; } = _.CustomField_NaturalizationCertNumber;
	static protected string CustomField_NaturalizationPlace { get; } = _.CustomField_NaturalizationPlace;
	static protected string CustomField_NaturalizationState { get; } = _.CustomField_NaturalizationState;
	static protected string CustomField_NaturalizationCity { get; } = _.CustomField_NaturalizationCity;
	static protected string CustomField_ResidencyClass { get; } = _.CustomField_ResidencyClass;
	static protected string CustomField_ResidencyPlace { get; } = _.CustomField_ResidencyPlace;
	static protected string CustomField_CountryLegalResident { get; } = _.CustomField_CountryLegalResident;
	static protected string CustomField_Visa_Country { get; } = _.CustomField_Visa_Country;
	static protected string CustomField_NationalityAdditional { get; } = _.CustomField_NationalityAdditional;
	static protected string CustomField_Marriage_Province { get; } = _.CustomField_Marriage_Province;
	static protected string CustomField_A_Number { get; } = _.CustomField_A_Number;
	static protected string CustomField_Language { get; } = _.CustomField_Language;
	static protected string CustomField_BirthStateProvince { get; } = _.CustomField_BirthStateProvince;
	static protected string CustomField_Process_Id { get; } = _.CustomField_Process_Id;
	static protected string CustomField_NextAnniversary { get; } = _.CustomField_NextAnniversary;
	static protected string CustomField_ReceiptDate { get; } = _.CustomField_ReceiptDate;
	static protected string CustomField_WelcomeSent { get; } = _.CustomField_WelcomeSent;
	static protected string CustomField_QuestDate { get; } = _.CustomField_QuestDate;
	static protected string CustomField_RfeReceived { get; } = _.CustomField_RfeReceived;
	static protected string CustomField_AppFiled { get; } = _.CustomField_AppFiled;
	static protected string CustomField_AppGranted { get; } = _.CustomField_AppGranted;
	static protected string CustomField_FinalActionDate { get; } = _.CustomField_FinalActionDate;
	static protected string CustomField_DocsReceived { get; } = _.CustomField_DocsReceived;
	static protected string NoValue { get; } = _.NoValue;
	/// <summary>
	/// The text that the agents write as it stands: file names, search patterns and messages.
	/// </summary>
	protected static string T(string Text) => Text;
	/// <summary>
	/// Both dependencies are required init-only members, so an agent cannot be created without
	/// them. The getters are protected, so only the agent and its subclasses read them.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	/// <summary>
	/// Streams rows of TData directly from the legacy database and passes the cancellation token
	/// through so the query can observe a cancelled run.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
		LegacyDb.ListAsync<TData>(Token);
	/// <summary>
	/// The document, calendar and activity tag helpers differ only in which prefix they join to the
	/// key. Document and calendar entry keys arrive as long?, while activity tag and calendar
	/// category keys arrive as strings.
	/// </summary>
	protected static string GetDocumentCategory1Id(long? Id) =>
		Frame.PrefixId(_.DocumentCategory1Id_Prefix, Id);
	protected static string GetDocumentCategory2Id(long? Id) =>
		Frame.PrefixId(_.DocumentCategory2Id_Prefix, Id);
	protected static string GetDocumentFileId(long? Id) =>
		Frame.PrefixId(_.DocumentFileId_Prefix, Id);
	protected static string GetDocumentFileVersionId(long? Id) =>
		Frame.PrefixId(_.DocumentFileVersionId_Prefix, Id);
	protected static string GetActivityTagActivityId(string ReferenceCode) =>
		Frame.PrefixId(GetActivityTagActivityId_Prefix, ReferenceCode);
	protected static string GetActivityTagCostId(string ReferenceCode) =>
		Frame.PrefixId(GetActivityTagCostId_Prefix, ReferenceCode);
	protected static string GetActivityTagPhaseId(string ReferenceCode) =>
		Frame.PrefixId(GetActivityTagPhaseId_Prefix, ReferenceCode);
	protected static string GetActivityTagTaskId(string ReferenceCode) =>
		Frame.PrefixId(GetActivityTagTaskId_Prefix, ReferenceCode);
	protected static string GetCalendarEntryId(long? Id) =>
		Frame.PrefixId(_.CalendarEntryId_Prefix, Id);
	protected static string GetCalendarEntryCategoryId(string Id) =>
		Frame.PrefixId(_.CalendarEntryCategoryId_Prefix, Id);
}
