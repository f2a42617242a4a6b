/*
 * Holds the settings for one extraction run and starts that run. Each Include_ property holds a
 * value of the type with the same name from the Agents namespace, one for each kind of data, such
 * as users, contacts, matters, invoices, activities and rate classes. These properties are
 * init-only, so they cannot change once the record is built. InvokeAsync passes this whole record,
 * together with the logger and cancellation token, to a new MigrationEngine.
 */
using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Engine;
namespace UniversalMigrator.Extract.AbacusAccounting;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// None of these properties is required, so any property left out of the initializer keeps its
    /// type's default value.
    /// </summary>
    public UniversalMigrator.Agents.Include_User Include_User { get; init; }
    public UniversalMigrator.Agents.Include_Contact Include_Contact { get; init; }
    public UniversalMigrator.Agents.Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public UniversalMigrator.Agents.Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public UniversalMigrator.Agents.Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public UniversalMigrator.Agents.Include_Office Include_Office { get; init; }
    public UniversalMigrator.Agents.Include_Matter Include_Matter { get; init; }
    public UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { get; init; }
    public UniversalMigrator.Agents.Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
    public UniversalMigrator.Agents.Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
    public UniversalMigrator.Agents.Include_ArInvoice Include_ArInvoice { get; init; }
    public UniversalMigrator.Agents.Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
    public UniversalMigrator.Agents.Include_TimeActivity Include_TimeActivity { get; init; }
    public UniversalMigrator.Agents.Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { get; init; }
    public UniversalMigrator.Agents.Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { get; init; }
    public UniversalMigrator.Agents.Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
    public UniversalMigrator.Agents.Include_ExpenseActivity Include_ExpenseActivity { get; init; }
    public UniversalMigrator.Agents.Include_RateClass Include_RateClass { get; init; }
    public UniversalMigrator.Agents.Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }
    public UniversalMigrator.Agents.Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }

    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        // A new engine is created on every call, so runs never share an engine instance. The
        // engine's async stream is returned to the caller unchanged.
        return new MigrationEngine().InvokeAsync(Options: this, Logger: Logger, Token: Token);
    }
}
