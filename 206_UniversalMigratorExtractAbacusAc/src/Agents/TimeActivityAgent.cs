/*
 * Shared conversion logic for time activities: it builds a time activity packet under its matter
 * and a custom field value packet that carries the Abacus id for that same activity. Both packets
 * derive their id from the matter id, status and ticket number, so the custom value lines up with
 * its activity. When a caller passes ZeroIsDefault and the flat amount is zero, the matter cache
 * and rate table cache supply an hourly rate to price the entry instead.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal abstract class TimeActivityAgent<TActivity, TOptions> : Agent<TActivity, TOptions>
    where TOptions : class
{
    /// <summary>
    /// Rate amounts grouped by client and matter code, then by user id, then by rate table; used
    /// only in the zero-amount fallback.
    /// </summary>
    public required RateTableCache RateTables { protected get; init; }
    public required MatterCache_ByClientCodeByMatterCode Matters { protected get; init; }


    /// <summary>
    /// The parent is a time activity, not the matter, and the definition id pairs the time activity
    /// table with the Abacus id custom field.
    /// </summary>
    protected Frame<CustomFieldValuePacket> GetCustomFieldValue(Activity Input, QueryExtractorInputContext InputContext)
    {
        var ParentId = GetMatterId(Input.ClientCode, Input.MatterCode);
        // Must match the id built in ConvertItem, or the value would point at no activity.
        var Id = Frame.AggregateId(ParentId, $"{Input.Status}", $"{Input.TicketNumber}");

        return new CustomFieldValuePacket
            {
                Id = Id,
                Value = Input.AbacusId,
                Parent = PolymorphicIds.From(Id, MigrationDbContextTables.TimeActivityPacket),
                CustomFieldDefinition =
                {
                    Id = Frame.AggregateId(MigrationDbContextTables.TimeActivityPacket, Custom_AbacusId)
                }
            }
            .CreateIfValid();
    }

    protected Frame<TimeActivityPacket> ConvertItem(Activity Input, Boolean ZeroIsDefault, QueryExtractorInputContext InputContext)
    {
        var ParentId = GetMatterId(Input.ClientCode, Input.MatterCode);
        var ParentTableName = MigrationDbContextTables.MatterPacket;
        var Id = Frame.AggregateId(ParentId, $"{Input.Status}", $"{Input.TicketNumber}");


        var HourlyRate = default(Decimal);

        // Zero or negative duration leaves the rate at zero, which avoids dividing by zero; e.g.
        // 150 over 1.5 hours gives 100.
        if (Input.Duration.TotalHours > 0d)
        {
            HourlyRate = Input.FlatRateAmount / (Decimal)Input.Duration.TotalHours;
        }

        var Total = Input.FlatRateAmount;

        // The fallback runs only when every lookup succeeds: the first matter for the codes, the
        // user's rate amounts, an effective rate whose dates include the activity date at both
        // ends, and that rate's table amount. If any lookup fails, the total stays zero. E.g. a
        // rate of 200 for 0.75 hours gives a total of 150.
        if (Total == Decimal.Zero && ZeroIsDefault)
        {
            var Matter = Matters.ByIds
                .TryGetValue((Input.ClientCode, Input.MatterCode))
                ?.FirstOrDefault();

            if (Matter != null
                && RateTables.ByMatterUserRateTable.TryGetValue((Input.ClientCode, Input.MatterCode), out var RateTablesByUser)
                && RateTablesByUser.TryGetValue(Input.UserId, out var RateTableAmount))
            {
                var EffectiveRate = Matter
                    .EffectiveRates
                    .Values
                    .Where(x => Input.Date >= x.StartDate && Input.Date <= x.EndDate)
                    .FirstOrDefault();

                if (EffectiveRate != null)
                {
                    if (RateTableAmount.TryGetValue(EffectiveRate.RateTable, out var RateAmount))
                    {
                        HourlyRate = RateAmount;
                        Total = HourlyRate * (Decimal)Input.Duration.TotalHours;
                    }
                }
            }
        }


        return new TimeActivityPacket
            {
                Id = Id,
                Description = Input.Text,
                Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                Duration = Input.Duration,
                HourlyRate = HourlyRate,
                Total =
                {
                    Override = Total
                },
                Parent = PolymorphicIds.From(ParentId, ParentTableName),
                ArInvoice =
                {
                    Id = InvoiceId(Input.ClientCode, Input.MatterCode, Input.Invoice_Date, Input.Invoice_DisplayNumber)
                },
                User =
                {
                    Id = Input.UserId
                },
                Created =
                {
                    At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
                    By = PolymorphicIds.FromUser(Input.UserId)
                },
                Updated =
                {
                    At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value)
                }
            }
            .Create();
    }
}
