/*
 * Binds role requests, long keys and role records to rest/roles.
 */
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class RoleEndpoint : Endpoint<RoleRequest, long, RoleJson>
{
    public override string Fragment => "rest/roles";
}
