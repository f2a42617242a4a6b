namespace UniversalMigrator.Extract.BillQuick.Legacy;
/// <summary>
/// Invoice Status
/// </summary>
/// <remarks>
/// Found in WIP_WIPTRANSACTION.INVOICESTATUS
/// </remarks>
/// <list type="bullet">
/// <item>0 - Unreviewed, default value.</item>
/// <item>1 - Reviewed</item>
/// </list>
public enum InvoiceStatus : int
{
    /// <summary>
    /// Stored value 0, the default for entries never reviewed.
    /// </summary>
    Unreviewed = 0,
    /// <summary>
    /// Stored value 1. Any other stored number is left to InvoiceStatuses.Parse.
    /// </summary>
    Reviewed = 1,
    /// <summary>
    /// Any text that <see cref="InvoiceStatuses.Parse"/> does not know, including an empty one.
    /// </summary>
    Unknown = 2,
    /// <summary>
    /// The text column reads "Y" (see <see cref="InvoiceStatuses.Parse"/>).
    /// </summary>
    Posted = 3,
    /// <summary>
    /// The text column reads "N" (see <see cref="InvoiceStatuses.Parse"/>).
    /// </summary>
    NotPosted = 4,
}
