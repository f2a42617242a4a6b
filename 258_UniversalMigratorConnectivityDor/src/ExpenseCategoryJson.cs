/*
 * Holds one expense category record, identified by its category id.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record ExpenseCategoryJson : JsonBase, IHasId<string>
{

    public string? CaseExpenseCategoryId { get; init; }

    public string? Title { get; init; }

    public DateTimeOffset? DateCreated { get; init; }

    public DateTimeOffset? DateModified { get; init; }

    string IHasId<string>.Id => CaseExpenseCategoryId!;

    /// <summary>
    /// Appends Title to the debugger text the base builder produces.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);

}
