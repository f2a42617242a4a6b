/*
 * Lists the items of the practice area value list, taking its id from the cached definition; the
 * id is null when the vault has none.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

internal class PracticeAreaApiQuery : ValueListItemApiQuery
{
    public required PracticeAreaValueListDefinitionApiCache Cache { protected get; init; }

    protected override long? GetValueListId() => Cache.Value?.Id;
}
