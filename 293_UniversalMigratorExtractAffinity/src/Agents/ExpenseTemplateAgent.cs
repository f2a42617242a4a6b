/*
 * Emits one expense activity template frame per expense template when the template include flag is
 * enabled. Its reference code normally comes from the template's TypeGroup. When the injected type
 * cache has an entry under that key, the cached entry's Description replaces it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Affinity.Agents;

using global::UniversalMigrator.Extract.Affinity.Legacy;
using global::UniversalMigrator.Storage;

internal class ExpenseTemplateAgent : Agent<ExpenseTemplate, Include_Any>
{
    /// <inheritdoc />
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    /// <inheritdoc />
    public required ExpenseTemplateTypeCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseTemplate Input, QueryExtractorInputContext InputContext)
    {
        // With the flag off the template yields nothing.
        if (FlagOptions.IsEnabled(Include_ExpenseActivityTemplate))
        {
            var Id = Input.Id;

            // TypeGroup is the fallback. If TypeGroup "A" has no cache entry, the reference code
            // stays "A".
            var ReferenceCode = Input.TypeGroup;
            {
                // If the cache maps "A" to an entry whose Description is "Travel", the reference
                // code becomes "Travel". The lookup only replaces the fallback and never clears
                // it.
                if (Cache.ById.TryGetValue(Input.TypeGroup, out var parent))
                    ReferenceCode = parent.Description;
            }

            yield return new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = ReferenceCode,
                    Description = Input.Description,
                },
            }.Create();
        }
    }
}
