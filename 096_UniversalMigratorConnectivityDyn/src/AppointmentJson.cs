/*
 * Declares the concrete appointment record used by the appointment endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record AppointmentJson : AppointmentBaseJson;
