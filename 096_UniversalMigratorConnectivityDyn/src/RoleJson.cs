/*
 * Declares the concrete role record used by the role endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record RoleJson : RoleBaseJson;
