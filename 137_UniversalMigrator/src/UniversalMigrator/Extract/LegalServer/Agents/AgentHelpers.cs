/*
 * Gathers the stateless helpers that LegalServer agents use to serialize API content and build
 * ids. Lookup ids are made by prefixing a numeric id with a fixed type label. Custom-field ids are
 * aggregates of parent type, a static or dynamic label, and the field name, so both kinds stay
 * apart under one parent type.
 */
using System.Text.Json;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;

internal static class AgentHelpers
{
    /// <summary>
    /// Serializes with the shared instance configured by ApiClientSerializer, which keeps the
    /// output consistent across agents.
    /// </summary>
    public static string Serialize<T>(T Content)
        => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

    public static string GetPracticeAreaId(long? Id)
        => Frame.PrefixId("PracticeAreaJson", Id);

    public static string GetWorkflowId(long? Id)
        => Frame.PrefixId("WorkflowJson", Id);

    public static string GetStaticCustomFieldId(string Name, string ParentType)
        => Frame.AggregateId(ParentType, "CustomFeildJson", Name);

    public static string GetDynamicCustomFieldId(string Name, string ParentType)
        => Frame.AggregateId(ParentType, "DynamicCustomFeildJson", Name);

    public static string GetContactSourceId(long? Id)
        => Frame.PrefixId("ContactSourceJson", Id);

    public static string GetTagId(long? Id)
        => Frame.PrefixId("TagLookupJson", Id);
}
