/*
 * Gives payment records the shared endpoint calls with no changes.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class PaymentEndpoint : Endpoint<PaymentJson>;
