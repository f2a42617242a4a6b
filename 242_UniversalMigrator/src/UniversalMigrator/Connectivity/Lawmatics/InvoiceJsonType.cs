namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Unknown comes first so an unset status is the zero value and never reads as Draft.
    /// </summary>
    public enum InvoiceJsonStatus
    {
        Unknown,
        Draft,
        Sent,
        Past_Due,
        // A status that the agents name and the list above lacks: a closed invoice.
        Closed,
    }
    /// <summary>
    /// Net15, Net30 and Net60 are written without underscores, unlike Due_Date, so renaming them to
    /// match would change their names.
    /// </summary>
    public enum InvoiceJsonPaymentTerms
    {
        Unknown,
        Due_Date,
        Due_On_Receipt,
        Net15,
        Net30,
        Net60,
        Installment,
    }
}
