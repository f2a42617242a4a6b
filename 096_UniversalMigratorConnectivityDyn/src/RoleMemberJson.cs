/*
 * Derives the role-member record from its base without adding members, so record equality still
 * tells it apart from base instances.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record RoleMemberJson : RoleMemberBaseJson;
