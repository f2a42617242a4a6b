/*
 * Query for signable document files, relying entirely on inherited ApiQuery behavior.
 */
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class SignableDocumentFileApiQuery : ApiQuery<SignableDocumentFileJson>;
