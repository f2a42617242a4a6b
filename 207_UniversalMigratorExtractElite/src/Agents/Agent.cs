/*
 * Shared base for this extractor's query agents, giving subclasses static helpers that turn source
 * keys into target ids through Frame.PrefixId or Frame.AggregateId, so id building sits in one
 * place.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal abstract partial class Agent<TData, TOptions> :
    QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    protected static string GetClientContactId(string Id) => Frame.PrefixId(SQL.CONTACT_PREFIX_CLIENT, Id);
    protected static string GetVendorContactId(string Id) => Frame.PrefixId(SQL.CONTACT_PREFIX_VENDOR, Id);
    protected static string GetRelatedPartyContactId(long Id) => Frame.PrefixId(SQL.CONTACT_PREFIX_RELATEDPARTY, $"{Id}");
    /// <summary>
    /// Activity tag ids combine the category id and the tag id in that order into one aggregated
    /// id.
    /// </summary>
    protected static string GetActivityTagId(string ActivityTagCategoryId, string ActivityTagId) =>
        Frame.AggregateId([ActivityTagCategoryId, ActivityTagId]);
    protected static string GetOfficeId(string Id) => Frame.PrefixId(SQL.OFFICE_PREFIX, Id);
    protected static string GetStaticContactCategoryId(string Id) => Frame.PrefixId(SQL.CONTACTCATEGORYSTATIC_PREFIX, Id);
}
