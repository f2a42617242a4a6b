/*
 * Declares the concrete account record that the account endpoint reads and writes.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record AccountJson : AccountBaseJson;
