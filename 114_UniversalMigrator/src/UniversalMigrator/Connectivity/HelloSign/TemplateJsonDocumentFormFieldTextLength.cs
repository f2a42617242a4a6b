/*
 * Immutable record giving a text form field's average size as a line count and a
 * characters-per-line count.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

[DebuggerDisplay("{ToString()}")]
public record TemplateJsonDocumentFormFieldTextLength : JsonRecord
{
    public long? Num_Lines { get; init; }

    public long? Num_Chars_Per_Line { get; init; }
    
    /// <summary>
    /// Both nullable counts are added to the Data section with AddExpression, lines first and then
    /// characters per line.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Num_Lines).Data.AddExpression(Num_Chars_Per_Line);
    }
}
