/*
 * Converts each unbilled activity into a time activity packet and, separately, a custom field
 * value packet. Each one is behind its own include switch, so either, both or neither may be
 * yielded.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class UnbilledTimeActivityAgent : TimeActivityAgent<
    Activity_Unbilled
    , Include_Any>
{
    public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
    public required Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Activity_Unbilled Input
        , QueryExtractorInputContext InputContext)
    {
        if (Include_TimeActivity_Unbilled.IsEnabled())
        {
            // Passing true makes zero flat amounts fall back to the rate tables for their price.
            yield return ConvertItem(Input
                , true
                , InputContext);
        }

        if (Include_TimeActivityCustomFieldValue.IsEnabled())
        {
            yield return GetCustomFieldValue(Input
                , InputContext);
        }
    }
}
