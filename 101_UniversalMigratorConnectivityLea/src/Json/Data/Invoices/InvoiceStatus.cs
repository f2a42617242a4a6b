namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;

/// <summary>
///     Defines status values used by LEAP for Invoices.
/// </summary>
public enum InvoiceStatus
{
    /// <summary>
    ///     Indicates an invoice that has not been approved and has not yet been sent.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    Draft_Unapproved = 0,

    /// <summary>
    ///     Indicates a finalised invoice that has been sent.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    Final_Sent = 3
}
