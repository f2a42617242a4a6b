/*
 * A string-keyed dictionary of aspect definitions, built on AspectApiQuery.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class AspectApiCache : AsyncDictionary<string, AspectDefinitionJson, AspectDefinitionJson>.FromQuery<AspectApiQuery>;
