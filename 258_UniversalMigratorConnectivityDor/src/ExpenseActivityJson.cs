/*
 * Holds one case expense entry as an immutable record of mostly nullable fields. Three static
 * classes hold string constants whose names pair with its ClientBillable, PaymentCompleted and
 * Waive text fields.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record ExpenseActivityJson : JsonBase, IHasId<string>, IHasCaseId
{

    public string? CaseExpenseId { get; init; }

    public string? CaseId { get; init; }

    public string? CategoryId { get; init; }

    public string? UtmbsCodeId { get; init; }

    public string? Description { get; init; }

    public ImmutableArray<string>? IncurredBy { get; init; }

    public DateTimeOffset? DateIncurred { get; init; }

    public DateTimeOffset DateCreated { get; init; }

    public DateTimeOffset DateModified { get; init; }

    public string? UnitName { get; init; }

    public decimal? UnitCount { get; init; }

    public decimal? UnitPrice { get; init; }

    public string? ClientBillable { get; init; }

    public string? PaymentCompleted { get; init; }

    public string? Waive { get; init; }

    /// <summary>
    /// Id is exposed only through IHasId&lt;string&gt; and reads CaseExpenseId with the
    /// null-forgiving operator, so an entry without that field yields a null Id despite the
    /// non-nullable type.
    /// </summary>
    string IHasId<string>.Id => CaseExpenseId!;

}

public static class ExpenseActivityJsonClientBillable
{

    /// <summary>
    /// Each constant comes from nameof, so its value is exactly the member name, here
    /// "Not_Billable" with the underscore.
    /// </summary>
    public static string Not_Billable { get; } = nameof(Not_Billable);

    public static string Billable { get; } = nameof(Billable);

}

public static class ExpenseActivityJsonPaymentCompleted
{

    public static string Incomplete { get; } = nameof(Incomplete);

    public static string Complete { get; } = nameof(Complete);

}

public static class ExpenseActivityJsonWaive
{

    public static string False { get; } = nameof(False);

    public static string True { get; } = nameof(True);

}
