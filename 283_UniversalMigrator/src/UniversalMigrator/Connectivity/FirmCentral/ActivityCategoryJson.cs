/*
 * Describes one activity category as an immutable record built on JsonBase<String>, with Ddl
 * attributes setting Code as primary key and capping Code and Description lengths, plus a debugger
 * display that labels the entry by code and description.
 */
namespace UniversalMigrator.Connectivity.FirmCentral;

using Nudes.Bulwark.Text.DataDefinitionLanguage.SqlServer;

public record ActivityCategoryJson : JsonBase<String>
{
    [DdlPrimaryKey]
    [DdlMaxLength(100)]
    public String? Code { get; init; }

    [DdlMaxLength(100)]
    public String? Description { get; init; }

    public String? ExpenseRate { get; init; }

    public Boolean IsActive { get; init; }

    public Boolean IsTaxed { get; init; }

    /// <summary>
    /// Typed as Object? so any value shape is held without conversion; Rate, the effective dates
    /// and the billing types below are typed the same way.
    /// </summary>
    public Object? ActivityTypeKind { get; init; }

    public Boolean CanBeDeleted { get; init; }

    public Boolean IsDefault { get; init; }

    public String? ActivityTypeId { get; init; }

    public String? ActivityTypeDescription { get; init; }

    public Boolean IsOtherCharge { get; init; }

    public Object? Rate { get; init; }

    public Object? EffectiveDate { get; init; }

    public Object? BillingType { get; init; }

    public Object? FutureRate { get; init; }

    public Object? FutureEffectiveDate { get; init; }

    public Object? FutureBillingType { get; init; }

    public Boolean ApplyToUnbilledTime { get; init; }

    public String? ValidatingGroupName { get; init; }

    public String? ValidatingRuleSetId { get; init; }

    /// <summary>
    /// Builds on the base display rather than replacing it; for Code "TRV" and Description "Travel"
    /// it adds prefix C:TRV and the data text "Travel" in quotes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Prefix.Add($"C:{Code}")
               .Data.Add($"\"{Description}\"");
}
