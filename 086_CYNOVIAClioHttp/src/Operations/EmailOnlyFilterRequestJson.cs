/*
 * Adds one boolean flag, email_only, to the content built by the base record, and shows the same
 * flag in the Data part of the debugger display.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record EmailOnlyFilterRequestJson : FilterRequestJson
{
    /// <summary>Specifies whether to exclude emails, only fetching documents.</summary>
    /// <see href="https://docs.developers.clio.com/clio-manage/api-reference/#tag/Documents/paths/~1api~1v4~1documents/get"/>
    public bool EmailOnly { get; init; }

    public static EmailOnlyFilterRequestJson Create(bool EmailOnly) => new() { EmailOnly = EmailOnly };

    /// <summary>
    /// When the base content is null, the ?. skips the addition and null is returned.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(EmailOnly, "email_only");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.AddExpression(EmailOnly);
}
