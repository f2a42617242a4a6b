/*
 * One CSV row with free-text Enabled and Notes columns, both shown in the debugger display.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;

namespace UniversalMigrator.Agents;

[CsvRecord]
public partial record AuthorizationCsv
    : DisplayRecord
{
    public string? Enabled { get; init; }

    public string? Notes { get; init; }

    /// <summary>
    /// Adds Enabled as a named expression under Status and Notes under Postfix, after whatever the
    /// base builder adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
                 => base.GetDebuggerDisplayBuilder(Builder)
                        .Status
                        .AddExpression(Enabled, nameof(Enabled))
                        .Postfix
                        .Add(Notes);

    public AuthorizationCsv() {}
}
