/*
 * Fetches type definitions through ApiQuery's endpoint lookup, with nothing overridden.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class TypeApiQuery : ApiQuery<TypeDefinitionJson>
{
}
