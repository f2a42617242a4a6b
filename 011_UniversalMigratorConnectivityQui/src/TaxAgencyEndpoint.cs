/*
 * Gives tax agency records the shared endpoint calls unchanged.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class TaxAgencyEndpoint : Endpoint<TaxAgencyJson>;
