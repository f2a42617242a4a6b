/*
 * Declares the concrete phone call record used by its endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record PhoneCallJson : PhoneCallBaseJson;
