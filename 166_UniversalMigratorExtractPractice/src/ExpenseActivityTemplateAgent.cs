/*
 * Extracts expense categories into expense activity template packets. The Active and Archived
 * subclasses each pair one category cache with one packet status provider, so a single generic
 * conversion serves both sets of records.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class ExpenseActivityTemplateAgent_Active : ExpenseActivityTemplateAgent<ExpenseCategoryCache_Active, ActivePacketStatusProvider> { }
internal class ExpenseActivityTemplateAgent_Archived : ExpenseActivityTemplateAgent<ExpenseCategoryCache_Archived, ArchivedPacketStatusProvider> { }

/// <summary>
/// TCache only has to be an async sequence of categories, because GetItemsAsync returns it as the
/// item source unchanged.
/// </summary>
internal class ExpenseActivityTemplateAgent<TCache, TPacketStatusProvider> : Agent<ExpenseCategoryJson, Include_ExpenseActivityTemplate, TPacketStatusProvider> 
    where TCache : IAsyncEnumerable<ExpenseCategoryJson> where TPacketStatusProvider : PacketStatusProvider
{
    public required TCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseCategoryJson Input, QueryExtractorInputContext InputContext)
    {
        // GetPacketStatus sets the status in the object initializer before any other field is
        // assigned.
        var status = GetPacketStatus(Input);

        var f = new Frame<ExpenseActivityTemplatePacket> { Original = { Status = status } };
        
        f.Original.Id = Input.Id;
        // The template subject is the category name, passed through Coalesce.
        f.Original.Subject = Input.Name.Coalesce();
        f.Source.Content = Serialize(Input);

        yield return f.WithMeta(Input).Create();
    }

    protected override IAsyncEnumerable<ExpenseCategoryJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is required at init, so it is set before any items are requested.
        return Cache;
    }
}
