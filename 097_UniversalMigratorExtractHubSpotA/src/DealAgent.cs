/*
 * Maps cached HubSpot deals to a matter packet and a matter participating-user packet.
 * GetItemsAsync hands the DealDataCache to the Agent base as the item source, and ConvertItemAsync
 * converts one deal at a time. Each packet is yielded only when its include switch is enabled. The
 * client contact is chosen from six ordered lookups across the injected company and person
 * association caches. Stage, practice area, dates and audit users come from the deal's own
 * properties.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using Match = System.Text.RegularExpressions.Match;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealAgent : Agent<
    DealJson,
    Include_Any>
{
    /// <summary>
    /// Each include switch gates one packet kind in ConvertItemAsync, so one deal yields zero, one
    /// or two objects depending on which switches are enabled.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required DealDataCache Cache { protected get; init; }

    /// <summary>
    /// Keyed by a (deal id, association definition id) pair. The client contact lookup reads it
    /// with the primary definition's id, or with null when no primary definition is cached.
    /// </summary>
    public required AssociationValueCache_ByFromId_ByDefinitionId<DealCompanyAssociationValueCache>
        CompanyAssociations_ByFromId_ByDefinitionId
    { protected get; init; }

    public required AssociationValueCache_ByFromId_ByDefinitionId<DealPersonAssociationValueCache>
        PersonAssociations_ByFromId_ByDefinitionId
    { protected get; init; }

    /// <summary>
    /// Keyed by deal id alone. Used by the fallback candidates that filter on the System category
    /// or sort by definition id.
    /// </summary>
    public required AssociationValueCache_ByFromId<DealCompanyAssociationValueCache>
        CompanyAssociations_ByFromId
    { protected get; init; }

    public required AssociationValueCache_ByFromId<DealPersonAssociationValueCache>
        PersonAssociations_ByFromId
    { protected get; init; }

    /// <summary>
    /// Value may be null, which makes the definition part of the lookup key null.
    /// </summary>
    public required PrimaryAssociationDefinitionCache<DealCompanyAssociationDefinitionCache>
        PrimaryCompanyAssociation
    { protected get; init; }

    public required PrimaryAssociationDefinitionCache<DealPersonAssociationDefinitionCache>
        PrimaryPersonAssociation
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DealJson Input,
        QueryExtractorInputContext InputContext)
    {
        // Shared by the matter and its participating-user link, so the link's Matter.Id points at
        // the matter emitted for the same deal.
        var id = GetDealId(Input.Id);

        if (Include_Matter.IsEnabled())
        {
            // Six candidates, with company before person at each level: first the primary
            // association, then a System-category association, then the association with the
            // lowest definition id. Each lambda runs only when invoked. The ?. chains pass null to
            // GetCompanyId or GetPersonId when no association matches.
            var clientContactObjectId = new Func<string>[]
                    {
                        () => GetCompanyId(CompanyAssociations_ByFromId_ByDefinitionId.ByIds[(Input.Id, PrimaryCompanyAssociation.Value?.Id)]
                                .FirstOrDefault()
                                ?.ToObjectId),
                        () => GetPersonId(PersonAssociations_ByFromId_ByDefinitionId.ByIds[(Input.Id, PrimaryPersonAssociation.Value?.Id)]
                                .FirstOrDefault()
                                ?.ToObjectId),
                        () => GetCompanyId(CompanyAssociations_ByFromId.ByIds[Input.Id]
                                .Where(x => x.AssociationDefinition?.Category
                                            == AssociationDefinitionCategories.System)
                                .FirstOrDefault()
                                ?.ToObjectId),
                        () => GetPersonId(PersonAssociations_ByFromId.ByIds[Input.Id]
                                .Where(x => x.AssociationDefinition?.Category
                                            == AssociationDefinitionCategories.System)
                                .FirstOrDefault()
                                ?.ToObjectId),
                        () => GetCompanyId(CompanyAssociations_ByFromId.ByIds[Input.Id]
                                .OrderBy(x => x.AssociationDefinition?.Id)
                                .FirstOrDefault()
                                ?.ToObjectId),
                        () => GetPersonId(PersonAssociations_ByFromId.ByIds[Input.Id]
                                .OrderBy(x => x.AssociationDefinition?.Id)
                                .FirstOrDefault()
                                ?.ToObjectId)
                    }
                .Evaluate()
                .WhereIsNotBlank()
                .Coalesce();

            // One value drives both Status and Date_Closed. When GetDateTimeOffset returns null,
            // the matter is Active with a null Date_Closed; otherwise it is Closed.
            var closed = GetDateTimeOffset(
                Input,
                CustomProperties.Deal_CloseDate);

            // The raw deal is serialized into Source.Content alongside the mapped fields.
            var matter = new Frame<MatterPacket>
            {
                Original =
                {
                    Status = closed is null
                        ? PacketStatus.Active
                        : PacketStatus.Closed,

                    Id = id,
                    Subject = GetString(Input, CustomProperties.Deal_Subject),
                    Description = GetString(Input, CustomProperties.Deal_Description),
                    Date_Closed = closed,
                    ClientContact =
                    {
                        Id = clientContactObjectId
                    },
                    MatterStage =
                    {
                        Id = GetDealStageId(
                            GetString(Input, CustomProperties.Deal_Stage))
                    },
                    PracticeArea =
                    {
                        Id = GetDealTypeId(
                            GetString(Input, CustomProperties.Deal_Type))
                    },
                    Created =
                    {
                        At = Input.CreatedAt,
                        By = PolymorphicIds.FromUser(GetCreatedBy(Input))
                    },
                    Updated =
                    {
                        At = Input.UpdatedAt,
                        By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();

            yield return matter;
        }

        if (Include_MatterParticipatingUser.IsEnabled())
        {
            // The deal owner becomes a user participant with the ResponsibleAttorney role. This
            // packet is built with CreateIfValid, while the matter above uses Create.
            var matterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    Matter =
                    {
                        Id = id
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = GetOwnerId(Input),
                        Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
                    }
                }
            }.CreateIfValid();

            yield return matterParticipatingEntity;
        }
    }

    /// <summary>
    /// The deal cache itself is the item source, returned as is with no filtering here.
    /// </summary>
    protected override IAsyncEnumerable<DealJson> GetItemsAsync(
        CancellationToken Token) =>
        Cache;
}
