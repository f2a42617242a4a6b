/*
 * Turns each synced matter record from a cached query into up to two migration packets: a matter
 * packet and an entry linking the matter to its matter category. GetItemsAsync supplies the
 * records, and ConvertItemAsync yields the packets for each one. Each packet is switched on or off
 * by its own include setting. The injected lookup caches resolve matter types, active matter ids,
 * demoted cards and users, so they must be filled before conversion starts.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class MatterAgent : Agent<Sync, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

    public required Lookups.MatterPackageCacheQuery Cache { protected get; init; }

    public required Lookups.DemotedCardCache_ByCardId DemotedCards { protected get; init; }

    public required Lookups.MatterIdCache MatterIds { protected get; init; }

    public required Lookups.FirmUserCache Users { protected get; init; }

    public required Lookups.MatterTypeCache MatterTypes { protected get; init; }

    /// <summary>
    /// Returns the value of the first critical date whose JSName text equals the given name, parsed
    /// as a date; yields null if the matter, its dates or a matching entry is missing.
    /// </summary>
    private static DateTimeOffset? GetCriticalDate(Sync Input, string JsName)
    {
        return Input.Matter?.CriticalDates?
            .CriticalDate?
            .Where(x => x.JSName.AsText().Equals([JsName]))
            .FirstOrDefault()?
            .Value?
            .Parse()
            .AsDateTimeOffset()
            .TryGetValue();
    }

    protected override ImmutableArray<int> GetSaveBatchSizes()
    {
        // Converted packets are saved with a single batch size of ten.
        return [10];
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Sync Input, QueryExtractorInputContext InputContext)
    {
        // A missing matter id becomes an empty string, so both packets and the active-id check
        // never see null.
        var Id = Input.MatterId ?? string.Empty;
        var TableId_MatterPacket = MigrationDbContextTables.MatterPacket;
        var MatterTypeId = Input.Matter?.MatterTypeMatterTypeId;
        // The category id of the matter's type, or null when the type is not in the cache; it is
        // computed outside the include blocks because both packets use it.
        var ExtendMatterType = MatterTypes.ById
            .TryGetValue(MatterTypeId, null)
            ?.MatterCategoryMatterCategoryId;

        if (Include_Matter.IsEnabled(false))
        {
            var ClientCardId = string.Empty;

            // Sets the client card search order: first the table named by the client substitution,
            // then the empty-Guid table; blank entries are dropped, so with no substitution only
            // the empty-Guid table is searched.
            var PotentialTables = new string[] 
                { 
                    Input.Matter?.Substitution?.Client ?? string.Empty, 
                    Guid.Empty.AsString(), 
                }
                .WhereIsNotBlank()
                .ToList();

            // Stops at the first table that yields a non-blank record id; if none does,
            // ClientCardId stays empty.
            foreach (var PotentialTable in PotentialTables)
            {
                ClientCardId = (Input.Matter?.Cards?.Card)
                    .EmptyIfNull()
                    .Where(x => x.TableTableId == PotentialTable)
                    .Select(x => x.RecordId)
                    .WhereIsNotBlank()
                    .Coalesce();

                if (ClientCardId.IsNotBlank())
                {
                    break;
                }
            }

            var Status = AgentHelpers.GetPacketStatus(Input.Matter);
            // Template status is kept as is; any other status is replaced by membership in the
            // active-id set, so an id absent from MatterIds.Active becomes Deleted whatever its
            // source status.
            if (Status != PacketStatus.Template)
            {
                Status = MatterIds.Active.Contains(Id)
                    ? PacketStatus.Active
                    : PacketStatus.Deleted;
            }

            // Takes the first non-blank of the custom description, FirstLong, and First and Second
            // joined by a space; for example, with the first two blank and First "Smith", Second
            // "Estate", the result is "Smith Estate".
            var Description = new string?[]
                {
                    Input.Matter?.CustomDescription,
                    Input.Matter?.Description?.FirstLong,
                    new string?[]
                    {
                        Input.Matter?.Description?.First,
                        Input.Matter?.Description?.Second
                    }.WhereIsNotBlank().JoinSpace(),
                }
                .WhereIsNotBlank()
                .Coalesce();

            var DateUpdated = Input.Matter?.Version?.LastUpdate
                .Parse()
                .AsDateTimeOffset()
                .TryGetValue();

            // The creation date comes from the cost agreement's received date, not from version
            // data.
            var DateCreated = Input.Matter?.Financial?
                .CostAgreement?
                .Received
                .Parse()
                .AsDateTimeOffset()
                .TryGetValue();

            var PrimaryDate_Closed = GetCriticalDate(Input, StatusDates.Closed);
            var PrimaryDate_LastUpdate = GetCriticalDate(Input, StatusDates.LastUpdated);

            // A deleted matter without a last-updated critical date falls back to the version's
            // last update time.
            if (Status == PacketStatus.Deleted && PrimaryDate_LastUpdate is null)
            {
                PrimaryDate_LastUpdate = DateUpdated;
            }

            var TableId_PracticeArea = GetPracticeAreaId(ExtendMatterType, MatterTypeId);
            var TableId_User = GetUserId(Input.Matter?.Version?.ModifiedUserId ?? string.Empty);

            var PacketFrame = new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.Matter?.File?.Number ?? string.Empty,
                    Description = Description,
                    Date_Closed = PrimaryDate_LastUpdate,
                    Date_Opened = PrimaryDate_Closed,
                    ClientContact = {
                        Id = GetCardId(ClientCardId, DemotedCards),
                    },
                    MatterStage = {
                        Id = Input.Matter?.Status ?? string.Empty,
                    },
                    PracticeArea = {
                        Id = TableId_PracticeArea,
                    },
                    Created = {
                        At = DateCreated,
                    },
                    Updated = {
                        At = DateUpdated,
                        By = PolymorphicIds.FromUser(TableId_User),
                    },
                },
                Source = {
                    Content = Serialize(Input),
                },
            };

            yield return PacketFrame.Create();
        }


        if (Include_MatterCategoryParticipatingMatter.IsEnabled(false))
        {
            var ParticipantFrame = new Frame<MatterCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    MatterCategory = {
                        Id = GetMatterCategoryId(ExtendMatterType),
                    },
                    Participant = {
                        Type = TableId_MatterPacket,
                        Id = Id,
                    },
                },
            };

            // Unlike the matter packet, this frame is emitted through CreateIfValid.
            yield return ParticipantFrame.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<Sync> GetItemsAsync(CancellationToken Token)
    {
        // The cache query itself is returned as the item source; the cancellation token is not
        // passed on to it.
        return Cache;
    }
}
