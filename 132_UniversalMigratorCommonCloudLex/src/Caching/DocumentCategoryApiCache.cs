/*
 * Declares an async dictionary keyed by long, filled by DocumentCategoryApiQuery.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class DocumentCategoryApiCache : AsyncDictionary<long, DocumentCategoryJson, DocumentCategoryJson>.FromQuery<DocumentCategoryApiQuery>
{
}
