/*
 * Turns each legacy time activity row into migration frames: a time activity packet tied to its
 * matter, invoice, user and creator, plus one activity-tag link for each distinct phase or task
 * code. Each part has its own include setting, so either can be emitted without the other. Both
 * parts use the same string id and table, so the tag links point back at the time activity packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.Dravonix.Agents;

[Common.KeepTypeName]
internal class TimeActivityAgent_V5 : Agent<TimeActivity_V5, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity_V5 Input, QueryExtractorInputContext InputContext)
    {
        // The string id is reused by the tag links below, both as their RelatedTo target and as
        // part of their aggregate id.
        var timeActivityId = $"{Input.Id}";
        var timeActivityTable = MigrationDbContextTables.TimeActivityPacket;

        #region "TimeActivity"

        // This section is gated per row on the invoice id rather than on a plain on/off switch, so
        // a time activity whose invoice is not included yields no packet while its tag links can
        // still be emitted.
        if (Include_TimeActivity.Includes_Invoice(Input.InvoiceId))
            yield return new Frame<TimeActivityPacket>
                {
                    Original =
                    {
                        Id = timeActivityId,
                        Description = Input.Description,
                        Date = Input.Date,

                        Duration = Input.Bill_Duration,
                        HourlyRate = Input.Rate,

                        Total =
                        {
                            Override = Input.Bill_Total
                        },

                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),

                        ArInvoice =
                        {
                            Id = $"{Input.InvoiceId}"
                        },

                        User =
                        {
                            Id = $"{Input.UserId}"
                        },

                        Created =
                        {
                            At = Input.Created_At_Local,
                            By = PolymorphicIds.FromUser($"{Input.Created_By_UserId}")
                        }
                    }
                }
                .CreateIfValid();

        #endregion

        #region "TimeActivity - ActivityTag"

        if (Include_ActivityTagRelatedTimeActivity.IsEnabled())
        {
            // Phase and task codes feed one shared tag list: blank codes are dropped and
            // duplicates collapse, so phase "X" with task "X" gives one link and two blank codes
            // give none.
            var activityTagValues =
                new[] { Input.Code_Phase, Input.Code_Task }
                    .WhereIsNotBlank()
                    .Distinct()
                    .ToList();

            foreach (var activityTagValue in activityTagValues)
                yield return new Frame<ActivityTagRelatedEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(timeActivityTable, timeActivityId, activityTagValue),

                            ActivityTag =
                            {
                                Id = activityTagValue
                            },

                            RelatedTo = PolymorphicIds.From(timeActivityId, timeActivityTable)
                        }
                    }
                    .Create();
        }

        #endregion
    }
}
