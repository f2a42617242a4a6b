/*
 * Definition cache for the practice-areas protected object definition; it resolves no named fields
 * beyond those of the base class.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class PracticeAreaDefinitionApiCache : DefinitionApiCache
{
    protected override void InitializeFields()
    {
        base.InitializeFields();
    }

    public PracticeAreaDefinitionApiCache() : base(ProtectedObjectDefinitionNames.PracticeAreas)
    {
    }
}
