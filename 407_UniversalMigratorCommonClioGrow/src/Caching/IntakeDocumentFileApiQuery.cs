/*
 * Query for intake document files, relying entirely on inherited ApiQuery behavior.
 */
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class IntakeDocumentFileApiQuery : ApiQuery<IntakeDocumentFileJson>;
