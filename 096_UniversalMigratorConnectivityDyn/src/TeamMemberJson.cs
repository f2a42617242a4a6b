/*
 * Derives the team-member record from its base without adding members, so its equality also checks
 * the runtime type.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record TeamMemberJson : TeamMemberBaseJson;
