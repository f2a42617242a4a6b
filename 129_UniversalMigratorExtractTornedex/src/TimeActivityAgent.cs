/*
 * Turns each queried time-activity record into up to three packets: one time-activity packet and
 * two activity-tag links, one for the Utbms activity code and one for the task code. Both kinds
 * depend on the same invoice check, and each kind also needs its own include flag. The link
 * packets point back at the time activity through a polymorphic id built from the record id and
 * the time-activity packet table.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

class TimeActivityAgent : QueryAgent<TimeActivityJson, Include_Any>
{
    required public Include_TimeActivity Include_TimeActivity { protected get; init; }
    required public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var id = Input.Id ?? "";
        var related_to = MigrationDbContextTables.TimeActivityPacket;
        // This is computed once and used by both branches, so a record whose invoice is excluded
        // yields nothing at all.
        var allowed = Include_TimeActivity.Includes_Invoice(Input.Invoice_Id);
        
        if (allowed && FlagOptions.IsEnabled(Include_TimeActivity, false))
        {
            var Output = new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Id = id,
                    Description = Input.Description ?? "",
                    Date = Input.Date,
                    Duration = System.TimeSpan.FromHours(Input.Duration_In_Hours ?? 0),
                    HourlyRate = Input.HourlyRate ?? 0,
                    Total =
                    {
                        Override = Input.Amount_Used ?? Input.Amount ?? 0,
                    },
                    Parent =
                    {
                        Id = Input.Matter_Id ?? "",
                    },
                    ArInvoice =
                    {
                        Id = Input.Invoice_Id ?? ""
                    },
                    TimeActivityTemplate =
                    {
                        Id = Input.TimeActivityTemplate_Id ?? "",
                    },
                    User =
                    {
                        Id = Input.User_Id ?? "",
                    }
                },
            };

            Output.Source.Content = Serialize(Input);
            Output.Source.View_Url = GetViewUrl(Input);
            
            yield return Output.WithMeta(Input).CreateIfValid();
        }

        if (allowed && FlagOptions.IsEnabled(Include_ActivityTagRelatedTimeActivity, false))
        {
            (string PolymorphicId, string TagId)[] Assignments = [
                (nameof(Input.UtbmsActivityCode_Id), Input.UtbmsActivityCode_Id),
                (nameof(Input.UtbmsTaskCode_Id), Input.UtbmsTaskCode_Id),
            ];

            for (var Count = 0; Count < Assignments.Length; Count++)
            {
                var CurrentPivot = Assignments[Count];
                var OutputId = id;
                var RelatedUtbmsId = CurrentPivot.TagId;

                var Output = new Frame<ActivityTagRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(OutputId, CurrentPivot.PolymorphicId),
                        ActivityTag =
                        {
                            Id = RelatedUtbmsId ?? "",
                        },
                        RelatedTo = PolymorphicIds.From(OutputId, related_to),
                    },
                };

                // Link packets get source content but no view URL, unlike the time-activity
                // packet.
                Output.Source.Content = Serialize(Input);
                
                yield return Output.WithMeta(Input).CreateIfValid();
            }
        }
    }
}
