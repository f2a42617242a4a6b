/*
 * Sends Include_Uncompleted under the key show_uncompleted, not include_uncompleted, after the
 * base content, and shows it in the debugger display's Data part.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>Specifies whether or not to include uncompleted items.</summary>
public record IncludeUncompletedFilterRequestJson : FilterRequestJson
{
    public bool Include_Uncompleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.AddExpression(Include_Uncompleted);

    /// <summary>
    /// Null base content is returned as null unchanged.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Include_Uncompleted, "show_uncompleted");
}
