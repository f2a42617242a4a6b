/*
 * Adapts the shared query-extractor pipeline to the LegalServer API and builds the prefixed ids
 * that tie extracted records together. The sealed ConvertItemAsync runs before every LegalServer
 * conversion. It takes the default client from ApiClients and puts it, with the incoming context,
 * into an AgentContext. It then hands the item to the abstract overload that subclasses write. The
 * static id helpers namespace each LegalServer uuid with the migration table it belongs to. The
 * custom-field helpers then combine those ids into aggregate ids for preset values and their
 * definitions.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Extract.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.AgentConcurrency;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required global::UniversalMigrator.Common.LegalServer.Agents.ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// When ApiClients has no default ApiClient, the item yields an empty sequence and the subclass
    /// overload is never called.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> Output = AsyncEnumerable.Empty<object>();

        if (ApiClients.DefaultClient is ApiClient Client)
        {
            // The input context's fields are copied into an AgentContext so that subclasses get
            // the database, logger, token and source together with the API client.
            AgentContext AgentContext = new()
            {
                ApiClient = Client,
                DbContext = InputContext.DbContext,
                From = InputContext.From,
                Logger = InputContext.Logger,
                Token = InputContext.Token,
            };

            Output = ConvertItemAsync(Input, AgentContext);
        }

        return Output;
    }

    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, AgentContext InputContext);

    /// <summary>
    /// Items are throttled with the shared WebRequests limit, because each conversion may call the
    /// web API.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => WebRequests;

    protected static string Serialize<T>(T Content) => AgentHelpers.Serialize(Content);

    /// <summary>
    /// Returns an empty string when there is no default client to build the view URI.
    /// </summary>
    protected string GetViewUrl(object Input)
    {
        string Output = "";

        if (ApiClients.DefaultClient is ApiClient Client)
        {
            Output = Client.GetViewUri(Input);
        };

        return Output;
    }

    protected static string GetUserId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.UserPacket, Uuid);

    protected static string GetCompanyId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.ContactPacket, Uuid);

    protected static string GetPersonId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.ContactPacket, Uuid);

    protected static string GetTaskEntryId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.TaskEntryPacket, Uuid);

    protected static string GetCalendarEntryId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.CalendarEntryPacket, Uuid);

    protected static string GetMatterId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.MatterPacket, Uuid);

    protected static string GetNoteId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.NotePacket, Uuid);

    protected static string GetAdversePartyId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.MatterPartyGroup, Uuid);

    protected static string GetNonAdversePartyId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.MatterNonAdversePartyGroup, Uuid);

    protected static string GetTaskEntryCategoryId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.TaskEntryCategoryPacket, Uuid);

    protected static string GetMatterParticipatingContactId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.MatterParticipatingEntityPacket, Uuid);

    protected static string GetCalendarEntryCategoryId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.CalendarEntryCategoryPacket, Uuid);

    protected static string GetDocumentFileId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.DocumentFilePacket, Uuid);

    protected static string GetDocumentCategoryId(string Uuid)
        => Frame.PrefixId(MigrationDbContextTables.DocumentCategoryPacket, Uuid);

    /// <summary>
    /// Candidates are passed to FirstValidOrBlank in priority order: matter, organization, contact,
    /// to-do, then event. A null Input makes every uuid null through the ?. operators.
    /// </summary>
    protected static (string ParentId, string ParentType) GetModuleId(ModuleJson Input)
        => FirstValidOrBlank([
            (GetMatterId(Input?.Matter_Uuid), MigrationDbContextTables.MatterPacket),
            (GetCompanyId(Input?.Organization_Uuid), MigrationDbContextTables.ContactPacket),
            (GetPersonId(Input?.Contact_Uuid), MigrationDbContextTables.ContactPacket),
            (GetTaskEntryId(Input?.ToDo_Uuid), MigrationDbContextTables.TaskEntryPacket),
            (GetCalendarEntryId(Input?.Event_Uuid), MigrationDbContextTables.CalendarEntryPacket),
        ]);

    /// <summary>
    /// Each (FieldName, LookupValue) pair becomes one CustomFieldValuePacket frame, and each frame
    /// goes through CreateIfValid before it is yielded. Values is passed through EmptyIfNull before
    /// the loop.
    /// </summary>
    protected static IEnumerable<object> GetCustomFieldPresetValues(string ParentId, string ParentType, params IEnumerable<(string FieldName, LookupValueJson LookupValue)> Values)
    {
        foreach ((string FieldName, LookupValueJson LookupValue) in Values.EmptyIfNull())
        {
            string Value = GetCustomFieldPresetValue(ParentType, FieldName, LookupValue);

            Frame<CustomFieldValuePacket> Output = new()
            {
                Original =
                {
                    Id = Frame.AggregateId(ParentId, ParentType, FieldName),
                    Value = Value,
                    Parent = From(ParentId, ParentType),
                    CustomFieldDefinition = { Id = Frame.AggregateId(ParentType, FieldName), },
                },

                Source = { Content = Serialize(LookupValue), },
            };

            yield return Output.CreateIfValid();
        }
    }

    /// <summary>
    /// A null LookupValue passes a null uuid on to the string overload.
    /// </summary>
    protected static string GetCustomFieldPresetValue(string ParentType, string FieldName, LookupValueJson LookupValue)
        => GetCustomFieldPresetValue(ParentType, FieldName, LookupValue?.Lookup_Value_Uuid);

    protected static string GetCustomFieldPresetValue(string ParentType, string FieldName, string LookupValueUuid)
    {
        string Value = "";

        // When the uuid is blank, the value stays an empty string. Otherwise it is the aggregate
        // of parent type, field name and uuid, so it matches a preset option keyed the same way.
        if (LookupValueUuid.IsNotBlank())
        {
            Value = Frame.AggregateId(ParentType, FieldName, LookupValueUuid);
        }

        return Value;
    }
}
