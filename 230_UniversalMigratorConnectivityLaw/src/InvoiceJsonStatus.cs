namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Numbers are explicit; order here need not match any payment sequence.
/// </summary>
public enum InvoiceJsonStatus {
    Unknown = default,
    Draft = 1,
    Partial = 2,
    Sent = 3,
    Paid = 4,
    // The name that callers at another version use for a paid invoice.
    FullyPaid = Paid,
}
