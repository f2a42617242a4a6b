/*
 * Gives customer records the shared endpoint calls with no changes.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class CustomerEndpoint : Endpoint<CustomerJson>;
