/*
 * Converts each legacy expense activity template into a template packet frame, yielding it only
 * while the template include switch is enabled; otherwise the input produces nothing.
 */
namespace UniversalMigrator.Extract.TorviLia.Agents;

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;


internal class ActivityExpenseTemplateAgent
    : Agent<ActivityExpenseTemplate,Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( ActivityExpenseTemplate Input, QueryExtractorInputContext InputContext )
    {
        var CurrentId = Frame.AggregateId(Input.Id.ATM,Input.Id.X);
        // Deleted templates are still emitted, marked Deleted rather than skipped.
        var CurrentStatus = Input.IsDeleted == true ? PacketStatus.Deleted : PacketStatus.Active;

        if ( Include_ExpenseActivityTemplate.IsEnabled() == true )
            {
            // A missing DefaultAmount becomes a zero total override.
            var CurrentFrame = new Frame<ExpenseActivityTemplatePacket>()
                {
                Original =
                    {
                    Status = CurrentStatus,
                    Id = CurrentId,
                    Description = Input.Description,
                    Total = { Override = Input.DefaultAmount ?? 0 },
                    }
                }.Create();

            yield return CurrentFrame;
            }
    }
}
