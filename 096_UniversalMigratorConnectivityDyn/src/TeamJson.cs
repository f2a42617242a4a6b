/*
 * Derives the team record from its base without adding members, so its shape matches the base
 * record.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record TeamJson : TeamBaseJson;
