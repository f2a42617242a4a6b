/*
 * A string-keyed dictionary of type definitions, built on TypeApiQuery.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class TypeApiCache : AsyncDictionary<string, TypeDefinitionJson, TypeDefinitionJson>.FromQuery<TypeApiQuery>;
