/*
 * Turns staff-like code records into user packets and hourly-rate participation packets for the
 * migration. When a configuration is loaded, GetItemsAsync picks staff and user codes from the
 * cache, plus attorney codes whose role that configuration marks as default. ConvertItemAsync then
 * emits a user packet for each code when that include is enabled, and one rate packet per nonzero
 * rate, all keyed by the code's id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class StaffAgent: Agent<Code, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    public required CodeCache Codes { protected get; init; }
    public required CustomFieldDefinitionCache_Default Configs { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
    {
        string id = GetCodeId(Input.Id);

        if (Include_User.IsEnabled())
        {
            // Distinct drops a repeated description, so "Ann" and "Ann" give "Ann" rather than a
            // doubled name.
            var fullName = new[] { Input.Description_1, Input.Description_2 }.WhereIsNotBlank().Distinct().JoinDash(); // will attempt first and last name otherwise just the first if all are null
            var packet = new Frame<UserPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = fullName,
                    Password = Input.Alpha
                }
            };
            yield return packet.Create();
        }

        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            // The array position sets the prefixed id, the display order and the rate class, so a
            // rate's slot decides which class it belongs to.
            foreach (var (i, rate) in Input.Rates.WithIndexes())
            {
                // Null and zero rates are skipped: rates [null, 0, 150] give one packet, with
                // index 2.
                if (rate is { } rateValue && rateValue != 0)
                {
                    var packet = new Frame<RateClassParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.PrefixId(id, i),
                            DisplayOrder = i,
                            HourlyRate = rateValue,
                            RateClass = { Id = GetRateClassIdByArrayIndex(i) },
                            Participant = { Type = MigrationDbContextTables.UserPacket, Id = id },
                        }
                    };
                    yield return packet.CreateIfValid();
                }
            }
        }
    }

    protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
    {
        // With no configuration loaded the agent yields no codes at all.
        var results = AsyncEnumerable.Empty<Code>();
        if (Configs.Value is { } Config)
            results = Codes.Where(x =>
                x.CodeType is CodeType.Staff or CodeType.User
                    || (x.CodeType is CodeType.BillingAttorney && Config.IsBillingAttyDefault())
                    || (x.CodeType is CodeType.ResponsibleAttorney && Config.IsRespAttyDefault())
                    || (x.CodeType is CodeType.OriginatingAttorney && Config.IsOrigAttyDefault()));
        return results;
    }

}
