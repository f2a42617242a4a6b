/*
 * Describes an expense activity record as JSON, with properties named exactly as the endpoint's
 * API fields so they bind without mapping attributes. Most fields sit in the seltalio_pm
 * namespace; Payee_Party uses seltalio_ext and Request uses a tso prefix.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DeprecatedExpenseActivityJson : ExternalJsonBase
{
    /// <summary>
    /// Non-nullable, so a missing JSON property leaves 0m, unlike the nullable reductions below,
    /// where null means no value.
    /// </summary>
    public decimal seltalio_pm__Amount__c { get; init; }

    public decimal? seltalio_pm__lit_Reductions__c { get; init; }

    public decimal seltalio_pm__lit_Amount_Due__c { get; init; }

    public string? seltalio_pm__Bill__c { get; init; }

    public DateTimeOffset? seltalio_pm__Date__c { get; init; }

    public string? seltalio_pm__Expense_Description__c { get; init; }

    public string? seltalio_pm__ExpenseType2__c { get; init; }

    public string? seltalio_pm__lit_Invoice__c { get; init; }

    public string? seltalio_pm__Matter__c { get; init; }

    public string? seltalio_pm__Note__c { get; init; }

    public string? seltalio_ext__Payee_Party__c { get; init; }

    public string? seltalio_pm__lit_Payee__c { get; init; }

    /// <summary>
    /// Named without the seltalio_pm prefix, so it is a separate custom field that a namespace-based
    /// mapping would not match.
    /// </summary>
    public decimal Reimbursed_Amount__c { get; init; }

    public string? tso_Request__c { get; init; }

    public string? seltalio_pm__Status__c { get; init; }

    public string? seltalio_pm__TaskType__c { get; init; }
}
