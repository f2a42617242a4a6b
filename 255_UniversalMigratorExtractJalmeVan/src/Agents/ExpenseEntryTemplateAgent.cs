/*
 * Converts each legacy expense entry template into at most one expense activity template frame,
 * and only while the activity-template include switch is enabled. The frame's id is derived from
 * the input's Id, the reference code and subject are copied, and the raw content is serialized as
 * the source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.JalmeVan.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class ExpenseEntryTemplateAgent : Agent<ExpenseEntryTemplate, Include_Any>
{
    required public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    protected async override IAsyncEnumerable<object> ConvertItemAsync (ExpenseEntryTemplate Input, QueryExtractorInputContext InputContext)
    {
        string ActivityTemplateId = GetExpenseEntryTemplateId(Input.Id);

        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            Frame<ExpenseActivityTemplatePacket> ActivityTemplate = new()
            {
                Original =
                {
                    Id = ActivityTemplateId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Total = { Override = Input.DefaultAmount ?? default},
                },
                Source = { Content = SerializeToString(Input.Raw_Content), },
            };

            // Only a non-null Frame result passes the pattern match, so an invalid template yields
            // nothing.
            if (ActivityTemplate.CreateIfValid() is Frame<ExpenseActivityTemplatePacket> ActivityTemplateForExport)
                yield return ActivityTemplateForExport;
        }
    }
}
