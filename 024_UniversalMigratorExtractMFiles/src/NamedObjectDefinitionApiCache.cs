/*
 * Resolves well-known object definitions by the names listed in Constants, for clients, matters
 * and the two contact kinds, from the cached object definition query. Each subclass exposes as an
 * async value the first definition whose name matches one of its listed names.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Threading.Tasks;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

internal class ClientObjectDefinitionApiCache : NamedObjectDefinitionApiCache
{
    public ClientObjectDefinitionApiCache() : base([Constants.Clients]) { }
}
internal class MatterObjectDefinitionApiCache : NamedObjectDefinitionApiCache
{
    /// <summary>
    /// Either name matches, so a vault may use either one; whichever definition comes first in the
    /// query's list wins, not whichever name comes first.
    /// </summary>
    public MatterObjectDefinitionApiCache() : base([Constants.LegalMatters, Constants.Matters]) { }
}
internal class ContactObjectDefinitionApiCache : NamedObjectDefinitionApiCache
{
    public ContactObjectDefinitionApiCache() : base([Constants.IndividualContacts]) { }
}
internal class CompanyObjectDefinitionApiCache : NamedObjectDefinitionApiCache
{
    public CompanyObjectDefinitionApiCache() : base([Constants.OrganizationContacts]) { }
}
internal abstract class NamedObjectDefinitionApiCache(ImmutableArray<string> Values) : SearchObjectDefinitionApiCache
{
    public ImmutableArray<string> Values { get; } = Values;

    protected override bool IsMatch(ObjectDefinitionJson Input) => Values.Any(x => x.AsText().Equals(Input.Name));
}
internal abstract class SearchObjectDefinitionApiCache : AsyncValue<ObjectDefinitionJson>.FromQuery<ObjectDefinitionApiCache>
{
    protected abstract bool IsMatch(ObjectDefinitionJson Input);

    /// <summary>
    /// Scans Query.Values in order and keeps the first match. When none match, the value is null
    /// despite the non-nullable type, so callers read Value?.Id.
    /// </summary>
    protected override async Task<ObjectDefinitionJson> GetValueAsync() => Query.Values.Where(x => IsMatch(x)).FirstOrDefault()!;
}
