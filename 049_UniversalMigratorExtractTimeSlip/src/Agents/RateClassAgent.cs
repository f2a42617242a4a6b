/*
 * Turns each client that has a rate table into a rate class for migration. GetItemsAsync pairs
 * each client name with its rate table and its exception rule list, if any. ConvertItemAsync then
 * works out an hourly rate for each participant from those and emits the rate class, participant
 * and matter-assignment packets, each only when its include switch is enabled. The injected caches
 * are only read here.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class RateClassAgent : Agent<RateClassAgentData, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
    public required NameCache Names { protected get; init; }
    public required UserCache Users { protected get; init; }
    public required RateTableCache RateLevels { protected get; init; }
    public required RateRuleListCache RateLevelExceptions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassAgentData Input, QueryExtractorInputContext InputContext)
    {
        {
            // Maps participant name id to hourly rate. Later steps overwrite earlier entries, so
            // precedence runs from the default for all users, to the default client's exception
            // rules, to this item's own rules.
            Dictionary<long, decimal> Participants = [];

            // Without rules, Participants stays empty and no participant packets are emitted.
            if (Input.RateRules is not null)
            {
                if (Input.RateRules.DefaultRateSource is RateSource.Client)
                {
                    foreach (var User in Users.ById.Values)
                    {
                        // Levels missing from the rate table resolve to 0 through
                        // GetValueOrDefault. For example, rates {1: 150} with default level 1 give
                        // every user 150, while default level 2 would give each user 0.
                        Participants[User.Id] = Input.RateLevel.Rates.GetValueOrDefault(Input.RateRules.DefaultRateLevel);
                    }
                }

                if (Input.RateRules.DefaultClientId is var ClientId && ClientId is not null)
                {
                    // The lookup key is the rules' DefaultClientId, not the id of the client being
                    // converted.
                    if (RateLevelExceptions.ById.TryGetValue(ClientId.Value, out var ExceptionRules))
                    {
                        foreach (var Rule in ExceptionRules.Rules)
                        {
                            Participants[Rule.NameId] = Input.RateLevel.Rates.GetValueOrDefault(Rule.Level);
                        }
                    }
                }

                foreach (var Rule in Input.RateRules.Rules)
                {
                    Participants[Rule.NameId] = Input.RateLevel.Rates.GetValueOrDefault(Rule.Level);
                }
            }

            Participants.Select(x => new { Name = Names.ById.TryGetValue(x.Key) ?? new() { Id = x.Key, FullName = $"{x.Key}", NameType = NameType.Unknown, Nickname1 = null!, Nickname2 = null!, DocPath = null!, Classification = 0, Flags = 0 }, x.Value }).ToDictionary(x => x.Name, x => x.Value).Ignore();

            // The rate level id serves as the rate class id, as the matter-assignment id and as
            // the first part of each participant packet id.
            var DefaultId = $"{Input.RateLevel.Id}";
            {
                if (Include_RateClass.IsEnabled())
                    yield return new Frame<RateClassPacket>() { Original = { Id = DefaultId } }.Create();

                if (Include_RateClassParticipatingUser.IsEnabled())
                {
                    foreach (var Participant in Participants)
                    {
                        var ParticipantId = $"{Participant.Key}";

                        // The packet id is built from both the class id and the participant id,
                        // and the participant is referenced as a user.
                        yield return new Frame<RateClassParticipatingEntityPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(DefaultId, ParticipantId),
                                HourlyRate = Participant.Value,
                                RateClass = { Id = DefaultId },
                                Participant = { Type = MigrationDbContextTables.UserPacket, Id = ParticipantId }
                            }
                        }.Create();
                    }
                }

                if (Include_RateClassAssignedToMatter.IsEnabled())
                {
                    // The matter is referenced by the same id as the rate class.
                    yield return new Frame<RateClassAssignedToEntityPacket>
                    {
                        Original =
                        {
                            Id = DefaultId,
                            RateClass = { Id = DefaultId },
                            AssignedTo = PolymorphicIds.From(DefaultId, MigrationDbContextTables.MatterPacket)
                        }
                    }.Create();
                }
            }
        }
    }

    protected override async IAsyncEnumerable<RateClassAgentData> GetItemsAsync(CancellationToken Token)
    {
        // Only names of type Client are considered, and clients without a rate table entry yield
        // nothing.
        foreach (var Client in Names.Values.Where(x => x.NameType is NameType.Client))
        {
            if (RateLevels.ById.TryGetValue(Client.Id, out var RateLevel))
            {
                var ExceptionRules = RateLevelExceptions.ById.TryGetValue(Client.Id);

                yield return new(RateLevel, ExceptionRules);
            }
        }
    }
}
