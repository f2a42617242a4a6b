/*
 * Turns one campaign JSON object into one CampaignStorage row, keeping the raw JSON and flattening
 * its attributes and source relationship into columns. Purge supplies the single purge action for
 * that table.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class CampaignParser : StorageParser<CampaignJson>
{
    public override IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge()
    {
        yield return StoragePurger.Purge<CampaignStorage>;
    }

    public override IEnumerable<StorageBase> Parse(CampaignJson Input)
    {
        yield return new CampaignStorage
        {
            JSON = Input,

            Id = Input.Id,
            Type = Input.Type,
            Created_At = Input.Attributes?.Created_At,
            Updated_At = Input.Attributes?.Updated_At,
            Name = Input.Attributes?.Name,
            Description = Input.Attributes?.Description,
            Source_Id = Input.Relationships?.Source?.Data?.Id
        };
    }
}
