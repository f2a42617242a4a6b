/*
 * Declares the concrete activity party record used by its matching endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record ActivityPartyJson : ActivityPartyBaseJson;
