/*
 * Declares the concrete contact record used by the contact endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record ContactJson : ContactBaseJson;
