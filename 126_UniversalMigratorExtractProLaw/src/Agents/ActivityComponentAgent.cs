/*
 * Turns each activity component record into at most one activity template packet, either a time
 * template or an expense template, chosen by the record's activity type. The id is derived once
 * from the record's Id and shared by both branches. A branch emits only when its own include
 * setting is enabled and the chosen packet type matches it.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class ActivityComponentAgent : Agent<ActivityComponent, Include_Any>
{
    [field: UsedImplicitly]
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

    [field: UsedImplicitly]
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityComponent Input,
        QueryExtractorInputContext InputContext)
    {
        var id = GetActivityComponentId(Input.Id);
        // Only ActivityType.Time selects the time template table; every other activity type,
        // including both cost types, selects the expense template table.
        var packetType = Input.ActivityType == ActivityType.Time
            ? MigrationDbContextTables.TimeActivityTemplatePacket
            : MigrationDbContextTables.ExpenseActivityTemplatePacket;

        // Because packetType holds a single value, at most one of the two branches can run, so
        // each record yields zero or one packet.
        if (Include_TimeActivityTemplate.IsEnabled() &&
            packetType == MigrationDbContextTables.TimeActivityTemplatePacket)
        {
            var x = new Frame<TimeActivityTemplatePacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    HourlyRate = Input.Rate,
                },
            }.Create();

            yield return x;
        }

        if (Include_ExpenseActivityTemplate.IsEnabled() &&
            packetType == MigrationDbContextTables.ExpenseActivityTemplatePacket)
        {
            // Soft and hard costs map to their own kinds; any remaining non-time activity type
            // falls through to CostOut.
            var kind = Input.ActivityType switch
            {
                ActivityType.Cost_Soft => ExpenseActivityPacketKind.CostSoft,
                ActivityType.Cost_Hard => ExpenseActivityPacketKind.CostHard,
                _ => ExpenseActivityPacketKind.CostOut,
            };

            // Unlike the time branch, which copies a null rate as it is, a null Rate becomes a
            // unit rate of 0M here.
            var x = new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Unit =
                    {
                        Rate = Input.Rate ?? 0M,
                    },
                },
            }.Create();

            yield return x;
        }
    }
}
