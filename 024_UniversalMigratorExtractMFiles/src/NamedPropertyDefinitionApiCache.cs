using System.Collections.Immutable;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Matches a property definition by type and name, and also requires that it point at the object
/// type found by the search cache.
/// </summary>
internal abstract class NamedPropertyDefinitionApiCache<TSearch>(ImmutableArray<DataType> DataTypes, ImmutableArray<string> Names) : NamedPropertyDefinitionApiCache(DataTypes, Names) where TSearch : SearchObjectDefinitionApiCache
{
    public required TSearch Search { protected get; init; }

    protected override bool IsMatch(PropertyDefinitionJson Input) => (base.IsMatch(Input) && Input.HasObjectType([Search.Value?.Id]));
}

/// <summary>
/// Finds the first property definition of one of the listed data types whose name equals any of
/// the listed names; null when the vault has none.
/// </summary>
internal abstract class NamedPropertyDefinitionApiCache(ImmutableArray<DataType> DataTypes, ImmutableArray<string> Names) : AsyncValue<PropertyDefinitionJson>.FromQuery<PropertyDefinitionApiCache>
{
    public ImmutableArray<DataType> DataTypes { get; } = DataTypes;

    public ImmutableArray<string> Names { get; } = Names;

    protected virtual bool IsMatch(PropertyDefinitionJson Input) => DataTypes.Contains(Input.DataType) && Names.Any(x => x.AsText().Equals(Input.Name));

    protected override async Task<PropertyDefinitionJson> GetValueAsync() => Query.Values.Where(x => IsMatch(x)).FirstOrDefault()!;
}
