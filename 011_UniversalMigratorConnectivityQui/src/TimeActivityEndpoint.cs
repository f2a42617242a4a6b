/*
 * Gives time activity records the shared endpoint calls unchanged.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class TimeActivityEndpoint : Endpoint<TimeActivityJson>;
