/*
 * Turns one company JSON object into one CompanyStorage row, keeping the raw JSON and copying its
 * attributes and relationship ids into columns. Purge yields the purge action for the company
 * table only.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class CompanyParser : StorageParser<CompanyJson>
{
    public override IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge()
    {
        yield return StoragePurger.Purge<CompanyStorage>;
    }

    public override IEnumerable<StorageBase> Parse(CompanyJson Input)
    {
        yield return new CompanyStorage
        {
            JSON = Input,

            Id = Input.Id,
            Type = Input.Type,
            Created_At = Input.Attributes?.Created_At,
            Updated_At = Input.Attributes?.Updated_At,
            Name = Input.Attributes?.Name,
            Email = Input.Attributes?.Email,
            Phone = Input.Attributes?.Phone,
            Client_Id = Input.Relationships?.Client?.Data?.Id,
            Company_Id = Input.Relationships?.Company?.Data?.Id
        };
    }
}
