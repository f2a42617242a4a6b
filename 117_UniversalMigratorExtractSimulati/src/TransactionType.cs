/*
 * Lists six transaction kinds with fixed values, so Retainer, at zero, is the default.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum TransactionType
{
    Retainer = 0,
    Invoice = 1,
    Payment = 2,
    Refund = 3,
    Fee = 4,
    WriteOff = 5,
}
