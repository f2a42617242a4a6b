/*
 * Converts one legacy row linking a matter to its rate codes into rate class assignment frames,
 * one for each filled rate code slot. Each frame points at the matter packet as the entity the
 * rate class is assigned to. Audit users and timestamps are resolved once per row and copied onto
 * every frame. Output depends on the assignment include being enabled.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.MireLia.Support.MireLiaCodeTypes;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class RateClassRelatedMatterAgent : Agent<RateClassRelatedMatter, Include_Any>
{
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required UserCache_ByReferenceCode UserCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassRelatedMatter Input, QueryExtractorInputContext InputContext)
    {
        string matterId = $"{Input.Matter_Id}";
        // The row id is combined with the matter id. Each frame later combines this again with its
        // rate class id to form its own id.
        string id = Frame.AggregateId($"{Input.Id}", matterId);
        string createdById = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
        string updatedById = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);

        if (Include_RateClassAssignedToMatter.IsEnabled())
        {
            // The four rate code columns are paired with their rate types in a fixed order, which
            // is also the order in which frames are yielded.
            List<(string rateClassId, string rateType)> relatedRateClasses = new [] {
                (Input.RateCode_Attorney_Id, RateType.Attorney),
                (Input.RateCode_Paralegal_Id, RateType.Paralegal),
                (Input.RateCode_Investor_Id, RateType.Investor),
                (Input.RateCode_Other_Id, RateType.Other),
            }.ToList();

            foreach ((string rateClassId, string rateType) in relatedRateClasses)
            {
                // Blank slots are skipped, so a row yields from zero to four frames. For example,
                // a row with only the attorney and other codes set gives two frames.
                if (rateClassId.IsNotNullOrEmpty())
                {
                    yield return new Frame<RateClassAssignedToEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, rateClassId),
                            RateClass =
                            {
                                Id = rateClassId,
                            },
                            AssignedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),

                            Created =
                            {
                                At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(createdById),
                            },
                            Updated =
                            {
                                At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(updatedById),
                            },
                        },
                    }.Create();
                }
            }
        }
    }
}
