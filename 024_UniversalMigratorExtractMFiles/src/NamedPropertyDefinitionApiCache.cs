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
