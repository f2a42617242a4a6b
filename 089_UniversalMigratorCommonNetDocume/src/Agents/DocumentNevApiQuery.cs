/*
 * Fixes the generic query's primary source to DocumentRawApiCache and its fallback to
 * DocumentSearchApiQuery.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class DocumentNevApiQuery : DynamicNevQuery<DocumentRawApiCache, DocumentSearchApiQuery>;
