/*
 * Gives customer type records the shared endpoint calls unchanged.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class CustomerTypeEndpoint : Endpoint<CustomerTypeJson>;
