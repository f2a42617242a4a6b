/*
 * Root element of the file that holds the sub-page items list.
 */
namespace UniversalMigrator.Connectivity.Yapp;

public record SubPageJson : DynamicJson<SubPageJsonAttributes>;
