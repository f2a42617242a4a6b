/*
 * Agent that passes each input through unchanged and whose item source requests the matter
 * category and matter type packages from the default client. It yields no items.
 */
using System.Runtime.CompilerServices;
using Nito.AsyncEx;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.DataExtraction;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class TestCodeAgent
    : Agent<object, Include_Any>
{
    public required Include_TestCode Include_TestCode { protected get; init; }

    // Cache dependencies
    public required Map_FieldIds_To_Tables Cache { protected get; init; }

    /// <summary>
    /// Returns the input itself as the single output item.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Without a default client, the item sequence ends before any request is made.
        if (ApiClients.DefaultClient is not { } ApiClient)
            yield break;

        // Exceptions from either package request are swallowed, so the item sequence still ends
        // normally.
        try
        {
            var MatterCategoryPackage = await ApiClient.DesignTokens.GetMatterCategoryPackageAsync().DefaultAwait();

            // Starts only after the category request completes, and is skipped if that request
            // throws.
            var MatterTypePackage = await ApiClient.DesignTokens.GetMatterTypePackageAsync().DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
    }
}
