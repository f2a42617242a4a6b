/*
 * Fetches aspect definitions through ApiQuery's endpoint lookup, with nothing overridden.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class AspectApiQuery : ApiQuery<AspectDefinitionJson>
{
}
