/*
 * Finds the practice areas value list by name among the cached value lists. It is exposed as an
 * async value that the practice area query and the parent resolver read.
 */
using System.Collections.Immutable;
using System.Data;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

internal class PracticeAreaValueListDefinitionApiCache : NamedValueListApiCache
{
    public PracticeAreaValueListDefinitionApiCache() : base([Constants.PracticeAreas]) { }
}
internal abstract class NamedValueListApiCache(ImmutableArray<string> Values) : SearchValueListApiCache
{
    public ImmutableArray<string> Values { get; } = Values;

    protected override bool IsMatch(ValueListJson Input) => Values.Any(x => x.AsText().Equals(Input.Name));
}
internal abstract class SearchValueListApiCache : AsyncValue<ValueListJson>
{
    protected abstract bool IsMatch(ValueListJson Input);
    public required UniversalMigrator.Common.MFiles.ValueListApiCache Cache { protected get; init; }

    /// <summary>
    /// The first matching list in Cache.Values order is kept; with no match the value is null
    /// despite the non-nullable type.
    /// </summary>
    protected override async Task<ValueListJson> GetValueAsync() => Cache.Values.Where(x => IsMatch(x)).FirstOrDefault()!;
}
