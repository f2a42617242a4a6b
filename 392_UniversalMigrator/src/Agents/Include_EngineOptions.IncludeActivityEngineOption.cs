/*
 * Base for options deciding which invoices an engine includes.
 */
namespace UniversalMigrator.Agents;

public abstract record IncludeActivityEngineOption : ActivateEngineOption
{
    #region ShouldIncludeActivity

    public abstract bool Includes_Invoice(string InvoiceId);

    #endregion

}
