/*
 * An ApiQuery over UserJson that adds nothing to its base.
 */
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class UserApiQuery : ApiQuery<UserJson>
{
}
