/*
 * Groups the fields of one activity entry in an immutable record that is generic over a field type
 * and an option type, so the same shape can carry different kinds of per-field values. ToList
 * flattens it into the inherited FieldSet entries, followed by this record's eighteen TField
 * properties in declaration order.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record ActivityFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    /// <summary>
    /// Every property is required, so an object initializer that leaves any of them out does not
    /// compile.
    /// </summary>
    public required TField InvoiceId { get; init; }

    public required TField MatterId { get; init; }

    public required TField UserId { get; init; }

    public required TField ActivityTag1 { get; init; }

    public required TField ActivityTag2 { get; init; }

    public required TField Date { get; init; }

    public required TField Description { get; init; }

    public required TField Notes { get; init; }

    public required TField Rate_Actual { get; init; }

    public required TField Rate_Billable { get; init; }

    public required TField Units_Actual { get; init; }

    public required TField Units_Billable { get; init; }

    public required TField Total_Actual { get; init; }

    public required TField Total_Billable { get; init; }

    public required TField Total_Expected { get; init; }

    public required TField IsNonBillable { get; init; }

    public required TField IsNonVisible { get; init; }

    public required TField IsFlatRate { get; init; }

    /// <summary>
    /// Class_Time and Class_Expense are typed TOption rather than TField, so ToList leaves both out
    /// and callers must read them directly.
    /// </summary>
    public required TOption Class_Time { get; init; }

    public required TOption Class_Expense { get; init; }

    public override List<TField> ToList()
    {
        // The base entries come first, so InvoiceId sits at index base.ToList().Count. Inserting a
        // property in this list shifts the index of every entry after it.
        List<TField> _ =
        [
            .. base.ToList(),
            this.InvoiceId,
            this.MatterId,
            this.UserId,
            this.ActivityTag1,
            this.ActivityTag2,
            this.Date,
            this.Description,
            this.Notes,
            this.Rate_Actual,
            this.Rate_Billable,
            this.Units_Actual,
            this.Units_Billable,
            this.Total_Actual,
            this.Total_Billable,
            this.Total_Expected,
            this.IsNonBillable,
            this.IsNonVisible,
            this.IsFlatRate
        ];

        return _;
    }
}
