/*
 * Two enums for user status and invoice state, each with Unknown as its zero default.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public enum UserJsonStatus
{
    Unknown = 0,
    Active,
    Invited,
    Inactive,
}

public enum InvoiceJsonState
{
    Unknown = 0,
    Draft,
    Open,
    Paid,
    Closed,
}
