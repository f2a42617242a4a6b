/*
 * Turns legacy time activities into time activity packets and into links between each activity and
 * its activity tags. Items come from the cache, narrowed to activities whose invoice is included.
 * Each activity first yields its own frame. It then yields one link frame for each tag whose field
 * has a setting in the matter code settings valid on the worked date. Descriptions and matter code
 * settings come from separate caches that must be set at init, since every property is required.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using LegacyData = UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class TimeActivityAgent : Agent<LegacyData.TimeActivity, Include_Any>
{
    /// <summary>
    /// Decides by invoice id which activities count; it narrows the source and is checked again
    /// before the time activity frame is emitted.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required TimeActivityCache Cache { protected get; init; }
    public required TimeActivityDescriptionAggregateCache Descriptions { protected get; init; }
    public required MatterCodeSettingsByMatterIdCache MatterCodes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyData.TimeActivity Input, QueryExtractorInputContext InputContext)
    {
        // This id string is reused as the packet Id, as the first part of each tag link id and as
        // the RelatedTo target, so all three must stay in the same form.
        string
            id = $"{Input.Id}";

        if (Include_TimeActivity.Includes_Invoice(Input.InvoiceId))
        {
            // An activity with no stored description is looked up as null, and that value is then
            // passed through Coalesce.
            string
                description = Descriptions.ById.TryGetValue(Input.Id, null).Coalesce();

            // Billed_Total is set as an override of Total instead of being left to derive from
            // hours and rate, and Parent ties the activity to its matter packet.
            yield return new Frame<TimeActivityPacket>
                {
                    Original =
                        {
                            Id = id,
                            Description = description,
                            Date = Input.Worked_Date,
                            Duration = Input.Billed_Hours,
                            HourlyRate = Input.Billed_Rate,
                            Total =
                                {
                                    Override = Input.Billed_Total
                                },
                            Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                            ArInvoice =
                                {
                                    Id = $"{Input.InvoiceId}"
                                },
                            TimeActivityTemplate =
                                {
                                    Id = Input.TimeActivityTemplateId
                                },
                            User =
                                {
                                    Id = Input.UserId
                                }
                        }
                }.Create();
        }

        // Takes the first settings entry whose validity window holds the worked date, with both
        // bounds inclusive. For example, a window from day 1 to day 30 matches work on day 30 but
        // not on day 31. When no entry matches, the activity gets no tag links.
        LegacyData.MatterCodeSettings?
            matterCodeSettings = MatterCodes.ByIds[Input.MatterId].Where(_ => (Input.Worked_Date >= _.Valid_From) && (Input.Worked_Date <= _.Valid_Till)).
                FirstOrDefault();
        if (matterCodeSettings is not null)
            foreach ((long fieldId, string fieldValue) in Input.ActivityTags)
                if (matterCodeSettings.Settings.TryGetValue(fieldId, out LegacyData.MatterCodeSetting? matterCodeSetting))
                {
                    // Joining the activity id with the field id gives each tag link its own id per
                    // activity and field.
                    Frame<ActivityTagRelatedEntityPacket>?
                        frame = new Frame<ActivityTagRelatedEntityPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(id, $"{fieldId}"),
                                ActivityTag =
                                {
                                    Id = GetActivityTagId(matterCodeSetting.PicklistId, fieldValue)
                                },
                                RelatedTo = PolymorphicIds.From(id, MigrationDbContextTables.TimeActivityPacket)
                            }
                        }
                        .CreateIfValid();

                    yield return frame;
                }
    }

    /// <summary>
    /// The source is the cache's SafeValues, kept only where the invoice is included.
    /// </summary>
    protected override IAsyncEnumerable<LegacyData.TimeActivity> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.Where(_ => Include_TimeActivity.Includes_Invoice(_.InvoiceId)).ToAsyncEnumerable();
}
