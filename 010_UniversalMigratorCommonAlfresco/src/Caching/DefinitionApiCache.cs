/*
 * Keyed cache of definitions, filled by running a DefinitionApiQuery.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class DefinitionApiCache : AsyncDictionary<string, DefinitionJson, DefinitionJson>.FromQuery<DefinitionApiQuery> { }
