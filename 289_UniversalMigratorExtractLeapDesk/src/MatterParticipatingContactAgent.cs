/*
 * Turns each synced matter package into migration rows, yielded lazily. It emits one
 * matter-participant packet for each role of each card that has a matter card id, and one
 * custom-field-value packet for each field row on each card. GetItemsAsync supplies the cache
 * query as the input stream, and ConvertItemAsync runs once per package. The two passes over the
 * cards are independent and each has its own include option. Both passes build ids with
 * AggregateId(MatterId, MatterCardId), so a field value's parent id equals the id of the card's
 * first-role participant.
 */
using System;
using UniversalMigrator.Agents;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Threading;
using System.Diagnostics;
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using Table = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Table;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Extract agent for MatterParticipatingContactAgent.
/// Contextual: Input = Sync.
///
/// Populates <see cref="MatterParticipatingEntityPacket"/> and
/// <see cref="CustomFieldValuePacket"/> rows from the cards that
/// each matter package holds.
///
/// <para><b>Role derivation.</b> Each matter card's table id is looked up
/// in the table-details cache; the resolved table names become the
/// participant roles. When no name resolves, the role falls back to
/// <c>"CardTable_&lt;TableId&gt;"</c>.</para>
///
/// <para><b>Custom field values.</b> The per-card <c>&lt;Field&gt;</c>
/// rows become <see cref="CustomFieldValuePacket"/>s parented to the
/// matter participant built from the same card.</para>
/// </summary>
internal class MatterParticipatingContactAgent : Agent<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Sync, UniversalMigrator.Agents.Include_Any>
{
    /// <summary>
    /// Per-row opt-in for matter-participating contacts. Off by default.
    /// </summary>
    public required UniversalMigrator.Agents.Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    /// <summary>
    /// Per-row opt-in for custom-field values sourced from card tables.
    /// Off by default.
    /// </summary>
    public required UniversalMigrator.Agents.Include_MatterParticipatingContactCustomFieldValue Include_MatterParticipatingContactCustomFieldValue { protected get; init; }

    /// <summary>Per-book matter package cache (subscription data).</summary>
    public required Lookups.MatterPackageCacheQuery Cache { protected get; init; }

    /// <summary>Per-book table-details cache (TableId → Table).</summary>
    public required Lookups.TableDetailsCache TableDetails { protected get; init; }

    /// <summary>Per-book cards cache.</summary>
    public required Lookups.CardCache Cards { protected get; init; }

    /// <summary>Per-book cards-details cache.</summary>
    public required Lookups.CardDetailsCache CardDetails { protected get; init; }

    /// <summary>Per-book person-details cache.</summary>
    public required Lookups.PersonDetailsCache PersonDetails { protected get; init; }

    /// <summary>
    /// Per-book demoted-card resolver — translates a card's RecordId to
    /// the card id the participant reference points at.
    /// </summary>
    public required Lookups.DemotedCardCache_ByCardId DemotedCards { protected get; init; }

    /// <summary>
    /// Runs the participant pass and then the custom-field pass over the same package. Each pass is
    /// skipped entirely when its include option is off.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Sync Input,
        UniversalMigrator.Agents.QueryExtractorInputContext InputContext
    )
    {
        // A null MatterId becomes "" and the assert only trips in debug builds. Release builds
        // carry on with "" as the matter part of every aggregated id.
        var MatterId = Input.MatterId ?? "";
        Debug.Assert(MatterId != "");

        if (Include_MatterParticipatingContact.IsEnabled(false))
        {
            // Maps the four fixed substitution slot names to the table ids the matter assigns to
            // them. A slot the matter leaves unset maps to "". Rebuilding the map with
            // InvariantCultureIgnoreCase lets a card table id such as "client" hit the "Client"
            // entry.
            var SubstitutionRoles = new Dictionary<string, string>
            {
                ["Client"] = Input.Matter?.Substitution?.Client ?? "",
                ["Other Side"] = Input.Matter?.Substitution?.OtherSide ?? "",
                ["Other Side's Insurer"] = Input.Matter?.Substitution?.OtherSideInsurer ?? "",
                ["Other Side's Solicitor"] = Input.Matter?.Substitution?.OtherSideSolicitor ?? "",
            }.ToDictionary(X => X.Key, X => X.Value, StringComparer.InvariantCultureIgnoreCase);

            // Only cards with a non-blank matter card id become participants, because that id
            // seeds the participant id.
            var Cards = Input.Matter?.Cards?.Card ?? new List<MatterCard>();
            var ParticipantCardRows = Cards
                .Where(X => X.MatterCardId.IsNotBlank())
                .ToList();

            foreach (var Card in ParticipantCardRows)
            {
                var MatterCardId = UniversalMigrator.Storage.Frame.AggregateId(MatterId, Card.MatterCardId ?? "");
                var RecordId = Card.RecordId ?? "";
                var TableTableId = Card.TableTableId;
                // TableName is the substituted table id when the card's table id names a
                // substitution slot, and null otherwise.
                var TableName = SubstitutionRoles.TryGetValue(TableTableId, (string?)null);

                // Tries the substituted id before the card's own table id. Nulls, "" and blanks
                // are dropped, and duplicates collapse, so a card can yield zero, one or two
                // candidate ids.
                var CandidateTableIds = new[]
                {
                    TableName,
                    TableTableId
                }.Where(X => X != "").WhereIsNotBlank().Distinct().ToArray();

                // Each candidate id whose table is known and has a non-blank name contributes one
                // role. For example, if TableTableId "Client" substitutes to "T9", and both "T9"
                // and "Client" resolve to named tables, the card gets two roles in that order.
                var CandidateNames = CandidateTableIds
                    .Select(TableId => new
                    {
                        TableId,
                        Name = TableDetails.ById.TryGetValue(TableId, (Table?)null)?.Name,
                    })
                    .Select(X => X.Name)
                    .WhereIsNotBlank()
                    .ToList();

                // With no resolvable name, one role is still produced so that the card is not
                // dropped. For candidates ["T9", "Client"] the role is "CardTable_T9". For no
                // candidates the role is "".
                if (CandidateNames.IsEmpty())
                {
                    var FirstTableId = CandidateTableIds.FirstOrDefault();
                    if (FirstTableId != null)
                    {
                        CandidateNames.Add("CardTable_" + FirstTableId);
                    }
                    else
                    {
                        CandidateNames.Add("");
                    }
                }

                // The participant reference points at the card id resolved from the card's
                // RecordId through the demoted-card resolver, not at the matter card id.
                var ParticipantCardId = GetCardId(RecordId, DemotedCards);
                // DisplayOrder comes from the card's Order value. When that can't be read as a
                // long, the null fallback passed here is used.
                var Seed = Card.Order.Parse().AsLong().TryGetValue(default(long?));

                foreach (var (Index, Role) in CandidateNames.WithIndexes())
                {
                    // The first role keeps the matter card's own id; any
                    // further roles for the same card get an index suffix.
                    var ParticipantId = MatterCardId;
                    // For example, a card with ids M1 and C7 and two roles gets AggregateId(M1,
                    // C7) for role 0 and AggregateId(that id, "1") for role 1. Ids stay unique
                    // while role 0 keeps the id that custom field values reference.
                    if (Index != 0)
                    {
                        ParticipantId = UniversalMigrator.Storage.Frame.AggregateId(MatterCardId, $"{Index}");
                    }

                    var ParticipantPacket = new Frame<MatterParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = ParticipantId,
                            DisplayOrder = Seed,
                            Matter =
                            {
                                Id = GetMatterId(MatterId),
                            },
                            Participant =
                            {
                                Type = UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket,
                                Id = ParticipantCardId,
                                Role = Role,
                            },
                        }
                    };
                    yield return ParticipantPacket.Create();
                }
            }
        }

        // This pass walks every card in the package directly, without the blank-matter-card-id
        // filter used for participants.
        if (Include_MatterParticipatingContactCustomFieldValue.IsEnabled(false))
        {
            foreach (var Card in Input.Matter?.Cards?.Card ?? new List<MatterCard>())
            {
                // Recomputes the same id given to the card's first-role participant, so every
                // field value on a card hangs off that participant regardless of how many roles
                // the card produced.
                var ParentId = UniversalMigrator.Storage.Frame.AggregateId(MatterId, Card.MatterCardId ?? "");
                var ParentType = UniversalMigrator.Storage.MigrationDbContextTables.MatterParticipatingEntityPacket;

                foreach (var FieldRow in Card.Table?.Fields?.Field ?? new List<SharedField>())
                {
                    var Value = FieldRow.Value ?? "";

                    // The value id combines the parent, the card table and the field, so one field
                    // on one card yields one id. The definition id uses only table and field, so
                    // all matters share a definition. A null field value is stored as "".
                    var CustomFieldPacket = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = UniversalMigrator.Storage.Frame.AggregateId(ParentId, Card.TableTableId, FieldRow.FieldId),
                            Value = Value,
                            Parent = UniversalMigrator.Storage.PolymorphicIds.From(ParentId, ParentType),
                            CustomFieldDefinition =
                            {
                                Id = UniversalMigrator.Storage.Frame.AggregateId(Card.TableTableId, FieldRow.FieldId),
                            },
                        }
                    };
                    yield return CustomFieldPacket.CreateIfValid();
                }
            }
        }
    }

    protected override IAsyncEnumerable<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Sync> GetItemsAsync(
        CancellationToken Token
    )
    {
        // The cache query itself is the async sequence of sync packages, so no separate fetch
        // happens here.
        return Cache;
    }
}
