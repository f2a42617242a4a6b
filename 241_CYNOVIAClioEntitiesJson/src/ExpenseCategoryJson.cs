/*
 * Expense category record whose debugger display lists entry type, name and rate, with optional
 * group and UTBMS code id references.
 */
using System.Collections.Immutable;
using static System.Data.IdRecordType;

namespace CYNOVIA.Clio.Entities.Json;

public record ExpenseCategoryJson :
    JsonBase<long, ExpenseCategoryJson>
{
    public required String Name { get; init; }

    /// <summary>
    /// Required means every initializer must set it, but null is still an allowed value.
    /// </summary>
    public required Decimal? Rate { get; init; }

    public required ExpenseCategoryJsonType Entry_Type { get; init; }

    public Boolean Accessible_To_User { get; init; }

    public String? Xero_Expense_Code { get; init; }

    /// <summary>
    /// The array is nullable, so a missing list stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, GroupJson>>? Groups { get; init; }

    public IdReferenceJson<long, UtbmsCodeJson>? Utbms_Code { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Entry_Type)
            .Data.Add(this.Name)
            .Postfix.Add(this.Rate);
}
