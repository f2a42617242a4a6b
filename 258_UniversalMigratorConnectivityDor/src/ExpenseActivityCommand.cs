/*
 * Builds the content for an expense activity. GetNextContent starts from the base content and
 * passes each of the eleven Optional properties to AddCustom, in declaration order. Every call
 * takes the same JsonFields.ExpenseActivityJson value as its second argument and a per-property
 * field name as its third.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ExpenseActivityCommand : JsonCommandBase
{
    public Optional<string?> CategoryId { get; init; } = new();

    public Optional<string?> UtbmsCodeId { get; init; } = new();

    public Optional<string?> Description { get; init; } = new();

    /// <summary>
    /// The nullable ImmutableArray type lets a null array be told apart from an empty one.
    /// </summary>
    public Optional<ImmutableArray<string>?> IncurredBy { get; init; } = new();

    public Optional<string?> UnitName { get; init; } = new();

    /// <summary>
    /// UnitCount and UnitPrice are non-nullable decimals, unlike the string properties, which allow
    /// null inside the Optional.
    /// </summary>
    public Optional<decimal> UnitCount { get; init; } = new();

    public Optional<decimal> UnitPrice { get; init; } = new();

    /// <summary>
    /// ClientBillable, PaymentCompleted and Waive are typed as nullable strings rather than
    /// booleans.
    /// </summary>
    public Optional<string?> ClientBillable { get; init; } = new();

    public Optional<string?> PaymentCompleted { get; init; } = new();

    public Optional<string?> Waive { get; init; } = new();

    /// <summary>
    /// DateIncurred is a DateOnly, so it carries no time of day or offset.
    /// </summary>
    public Optional<DateOnly> DateIncurred { get; init; } = new();

    protected override ExpandoObject GetNextContent()
    {
        // The shared value is read once into a local so that all eleven calls below pass the same
        // one.
        var ExpenseActivityJson = JsonFields.ExpenseActivityJson;
        return base.GetNextContent()
            .AddCustom(CategoryId, ExpenseActivityJson, JsonFields.ExpenseActivity_Category)
            .AddCustom(UtbmsCodeId, ExpenseActivityJson, "utbmsCodeId")
            .AddCustom(Description, ExpenseActivityJson, JsonFields.ExpenseActivity_Description)
            .AddCustom(IncurredBy, ExpenseActivityJson, JsonFields.ExpenseActivity_IncurredBy)
            .AddCustom(UnitName, ExpenseActivityJson, JsonFields.ExpenseActivity_UnitName)
            .AddCustom(UnitCount, ExpenseActivityJson, JsonFields.ExpenseActivity_UnitCount)
            .AddCustom(UnitPrice, ExpenseActivityJson, JsonFields.ExpenseActivity_UnitPrice)
            .AddCustom(ClientBillable, ExpenseActivityJson, JsonFields.ExpenseActivity_ClientBillable)
            .AddCustom(PaymentCompleted, ExpenseActivityJson, JsonFields.ExpenseActivity_PaymentCompleted)
            .AddCustom(Waive, ExpenseActivityJson, JsonFields.ExpenseActivity_Waive)
            .AddCustom(DateIncurred, ExpenseActivityJson, JsonFields.ExpenseActivity_DateIncurred);
    }
}
