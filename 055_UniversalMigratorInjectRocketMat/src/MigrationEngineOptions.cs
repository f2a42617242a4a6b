/*
 * Holds the settings for an injection run: the target connection string and switches that choose
 * which kinds of records and extras to include, all off by default. Calling InvokeAsync hands
 * these options to a new MigrationEngine and returns its asynchronous stream of objects.
 */
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.RocketMatter;

public record MigrationEngineOptions : InjectorEngineOptionsBase
{
    #region Target_
    /// <summary>
    /// This is the string MigrationEngine passes to RmContext.FromSqlServerConnectionStringOptions
    /// when it builds the target context.
    /// </summary>
    public string Target_ConnectionString { get; init; } = "";
    #endregion

    #region Include_
    /// <summary>
    /// Every Include_ flag defaults to false, so each item stays switched off unless a caller sets
    /// it explicitly.
    /// </summary>
    public bool Include_PracticeArea { get; init; } = false;
    public bool Include_User { get; init; } = false;
    public bool Include_CustomFieldDefinition { get; init; } = false;

    public bool Include_Contact { get; init; } = false;
    public bool Include_ContactCustomFieldValue { get; init; } = false;
    public bool Include_ContactNote { get; init; } = false;
    public bool Include_Contact_TrustAccounts { get; init; } = false;

    public bool Include_Matter { get; init; } = false;
    public bool Include_MatterCustomFieldValue { get; init; } = false;
    public bool Include_MatterNote { get; init; } = false;
    public bool Include_MatterParticipatingUser { get; init; } = false;
    public bool Include_MatterParticipatingContact { get; init; } = false;
    public bool Include_MatterRates { get; init; } = false;
    public bool Include_MatterTrustAccounts { get; init; } = false;
    /// <summary>
    /// Like the other string settings here, this defaults to empty rather than null.
    /// </summary>
    public string Include_MatterTrustAccounts_Prefix { get; init; } = "";

    public bool Include_ArInvoice { get; init; } = false;
    public string Include_ArInvoice_Prefix { get; init; } = "";
    public bool Include_DocumentFile { get; init; } = false;

    public bool Include_TimeActivity_Billed { get; init; } = false;
    public bool Include_TimeActivity_Unbilled { get; init; } = false;

    public bool Include_ExpenseActivity_Billed { get; init; } = false;
    public bool Include_ExpenseActivity_Unbilled { get; init; } = false;

    public bool Include_FeeActivity_Billed { get; init; } = false;
    public bool Include_FeeActivity_Unbilled { get; init; } = false;

    public bool Include_TaskEntry { get; init; } = false;
    public bool Include_CalendarEntry { get; init; } = false;
    public bool Include_Communication { get; init; } = false;

    public bool Include_Settings_Recommended { get; init; } = false;
    public bool Include_FastMigrationOptimizations { get; init; } = false;
    #endregion

    #region Overrides of InjectorEngineOptionsBase
    public override System.Collections.Generic.IAsyncEnumerable<object> InvokeAsync(ILogger Logger,
        System.Threading.CancellationToken Token)
    {
        // A new engine is created on every call, so no engine state carries over between
        // invocations, and this options record is what the engine receives.
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
    #endregion
}
