/*
 * An ApiQuery over GroupJson that adds nothing to its base.
 */
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class GroupApiQuery : ApiQuery<GroupJson>
{
}
