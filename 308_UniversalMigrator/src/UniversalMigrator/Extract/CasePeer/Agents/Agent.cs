/*
 * Base class for CasePeer extraction agents, plus a per-item context record and frame metadata
 * helpers. ConvertItemAsync runs only when ApiClients has a default client: it wraps that client
 * in an AgentContext and hands the item to the subclass overload, so subclasses never see a
 * missing client. The static Get…Id helpers give every agent one shared way to build ids for each
 * record type, and WithMeta copies created and modified timestamps from API attributes onto a
 * frame.
 */
using System.Text;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Placeholder phone value that ParsePhoneNumber treats as no number.
    /// </summary>
    protected static string PhoneNumberDefault { get; } = "X";

    /// <summary>
    /// The text put where a record has no name, as the other agents put an empty one.
    /// </summary>
    protected const string Axiom_MissingCasePeerName = "";

    public required ApiClientInfoResults ApiClients { protected get; init; }
    /// <summary>
    /// Items are converted in parallel up to the shared web-request limit, since conversions call
    /// the API.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected static string Serialize<T>(T Content) => ApiClientSerializer.Instance.Serialize(Content);

    /// <summary>
    /// Returns an empty string when no default client is available, so callers always get a
    /// non-null URL.
    /// </summary>
    protected string GetViewUrl(object Input)
    {
        string Result = "";
        ApiClient? ApiClient = ApiClients.DefaultClient;

        if (ApiClient is not null)
        {
            Result = ApiClient.GetViewUrl(Input);
        }

        return Result;
    }

    /// <summary>
    /// Sealed so every subclass goes through the client check. With no default client the item
    /// yields an empty sequence and produces no output.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> Result = AsyncEnumerable.Empty<object>();

        ApiClient? ApiClient = ApiClients.DefaultClient;

        if (ApiClient is not null)
        {
            AgentContext AgentContext = new()
            {
                ApiClient = ApiClient,
            };

            Result = ConvertItemAsync(Input, InputContext, AgentContext);
        }

        return Result;
    }

    /// <summary>
    /// Subclass hook that does the actual conversion, with the API client already resolved in
    /// AgentContext.
    /// </summary>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);

    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests
    {
        protected get; init;
    }

    /// <summary>
    /// Each of these helpers passes a fixed type name and the source id to Frame.PrefixId, so every
    /// agent builds ids for a given record type the same way.
    /// </summary>
    protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Subject) => Frame.PrefixId(ParentType, Subject);

    protected static string GetCaseId(string Id) => Frame.PrefixId("Case", Id);

    protected static string GetCaseDocumentFileId(string Id) => Frame.PrefixId("CaseDocumentFile", Id);

    protected static string GetCaseDocumentFolderId(string Id) => Frame.PrefixId("CaseDocumentFolder", Id);

    protected static string GetCaseNoteId(string Id) => Frame.PrefixId("CaseNote", Id);

    protected static string GetCasePhotoId(string Id) => Frame.PrefixId("CasePhoto", Id);

    protected static string GetCaseStatusId(string Id) => Frame.PrefixId("CaseStatus", Id);

    protected static string GetCaseTaskId(string Id) => Frame.PrefixId("CaseTask", Id);

    protected static string GetCaseTypeId(string Id) => Frame.PrefixId("CaseType", Id);

    protected static string GetCaseWorkerId(string Id) => Frame.PrefixId("CaseWorker", Id);

    protected static string GetClientId(string Id) => Frame.PrefixId("Client", Id);

    protected static string GetClientInsuranceId(string Id) => Frame.PrefixId("ClientInsurance", Id);

    protected static string GetContactId(string Id) => Frame.PrefixId("Contact", Id);

    protected static string GetContactTypeId(string Id) => Frame.PrefixId("ContactType", Id);

    protected static string GetCostId(string Id) => Frame.PrefixId("Cost", Id);

    protected static string GetDefendantId(string Id) => Frame.PrefixId("Defendant", Id);

    protected static string GetDefendantTypeId(string Id) => Frame.PrefixId("DefendantType", Id);

    protected static string GetDefendantInsuranceId(string Id) => Frame.PrefixId("DefendantInsurance", Id);

    protected static string GetDocumentCategoryId(string Id) => Frame.PrefixId("DocumentCategory", Id);

    protected static string GetExpertWitnessTypeId(string Id) => Frame.PrefixId("ExpertWitnessType", Id);

    protected static string GetFirmId(string Id) => Frame.PrefixId("Firm", Id);

    protected static string GetHealthLienId(string Id) => Frame.PrefixId("HealthInsurance", Id);

    protected static string GetIncidentId(string Id) => Frame.PrefixId("Incident", Id);

    protected static string GetInjuryId(string Id) => Frame.PrefixId("Injury", Id);

    protected static string GetLanguageId(string Id) => Frame.PrefixId("Language", Id);

    protected static string GetNoteCategoryId(string Id) => Frame.PrefixId("NoteCategory", Id);

    protected static string GetPriorityId(string Id) => Frame.PrefixId("Priority", Id);

    protected static string GetReminderId(string Id) => Frame.PrefixId("Reminder", Id);

    protected static string GetTreatmentCategoryId(string Id) => Frame.PrefixId("TreatmentCategory", Id);

    protected static string GetYesNoMaybeId(string Id) => Frame.PrefixId("YesNoMaybe", Id);

    /// <summary>
    /// Maps both the placeholder and null to an empty string. For example "X" gives "", while
    /// "555-0100" is returned unchanged.
    /// </summary>
    protected static string ParsePhoneNumber(string PhoneNumber)
    {
        string Result = "";
        if (PhoneNumber is { } Found && (Found != PhoneNumberDefault))
        {
            Result = Found;
        }

        return Result;
    }
}

/// <summary>
/// Per-item state handed to subclasses; it carries the client chosen in ConvertItemAsync.
/// </summary>
internal record AgentContext : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Writes the same shape as a compiler-made record string, for example "AgentContext {
    /// ApiClient = ... }".
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(GetType().Name);
        Builder.Append(" {");

        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base record printed members of its own.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("ApiClient = ");
        builder.Append((object?)ApiClient);

        return true;
    }
}

internal static class AgentHelpers
{
    /// <summary>
    /// Uses the first non-null entry of Values, after EmptyIfNull and WhereIsNotNull, as the
    /// metadata source and defers to the single-value overload.
    /// </summary>
    public static Frame<T>? WithMeta<T, TKey, TAttributes>(this Frame<T>? This, JsonBase<TKey, TAttributes>[] Values)
        where T : Packet, new()
        where TAttributes : class
    {
        JsonBase<TKey, TAttributes>? Value = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();

        return WithMeta(This, Value);
    }

    /// <summary>
    /// A null frame is returned as is. A null value or attributes without the interfaces leave the
    /// frame unchanged.
    /// </summary>
    public static Frame<T>? WithMeta<T, TKey, TAttributes>(this Frame<T>? This, JsonBase<TKey, TAttributes>? Value)
        where T : Packet, new()
        where TAttributes : class
    {
        Frame<T>? Result = This;

        if (Result is not null)
        {
            // Created and modified times are set independently, so attributes may provide either,
            // both or neither.
            if (Value?.Attributes is ICreated Created)
            {
                Result.Original.Created.At = Created.Created;
            }

            if (Value?.Attributes is IModified Updated)
            {
                Result.Original.Updated.At = Updated.Modified;
            }
        }

        return Result;
    }
}
