/*
 * Gives purchase records the shared endpoint calls with no changes.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class PurchaseEndpoint : Endpoint<PurchaseJson>;
