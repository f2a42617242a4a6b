/*
 * Models one page of a list response: paging counts and next or previous page values, plus one
 * nullable immutable array per resource kind. ToImmutableArray gathers the items of every array
 * whose elements match a requested type into one flat result.
 */
namespace UniversalMigrator.Connectivity.Harvest;
using System.Collections.Immutable;

public record ResponseJson : JsonRecord
{
    #region Properties

    public long Per_Page { get; init; }
    public long Total_Pages { get; init; }
    public long Total_Entries { get; init; }
    public object Next_Page { get; init; }
    public object Previous_Page { get; init; }
    public ImmutableArray<CompanyJson>? Clients { get; init; }
    public ImmutableArray<PersonJson>? Contacts { get; init; }
    public ImmutableArray<ExpenseActivityJson>? Expenses { get; init; }
    public ImmutableArray<ExpenseCategoryJson>? Expense_Categories { get; init; }
    public ImmutableArray<InvoiceJson>? Invoices { get; init; }
    public ImmutableArray<InvoiceItemCategory>? Invoice_Item_Categories { get; init; }
    public ImmutableArray<InvoiceMessageJson>? Invoice_Messages { get; init; }
    public ImmutableArray<InvoicePaymentJson>? Invoice_Payments { get; init; }
    public ImmutableArray<ProjectJson>? Projects { get; init; }
    public ImmutableArray<RoleJson>? Roles { get; init; }
    public ImmutableArray<TaskEntryJson>? Tasks { get; init; }
    public ImmutableArray<TimeActivityJson>? Time_Entries { get; init; }
    public ImmutableArray<UserJson>? Users { get; init; }

    #endregion

    #region Methods

    /// <summary>
    /// Each of the 13 arrays is boxed into an object slot, and null ones become null, which OfType
    /// drops. Covariant IEnumerable matching keeps each array whose elements are TJson or derive
    /// from it. If only Clients is set and holds 2 items, TJson = CompanyJson yields those 2 items
    /// in listing order. When nothing matches, the result is an empty array.
    /// </summary>
    public ImmutableArray<TJson> ToImmutableArray<TJson>() =>
        new object[] { this.Clients, this.Contacts, this.Expenses, this.Expense_Categories, this.Invoices, this.Invoice_Item_Categories, this.Invoice_Messages, this.Invoice_Payments, this.Projects, this.Roles, this.Tasks, this.Time_Entries, this.Users }.
        OfType<IEnumerable<TJson>>().
        SelectMany(x => x, (x, y) => y).
        ToImmutableArray();

    #endregion
}
