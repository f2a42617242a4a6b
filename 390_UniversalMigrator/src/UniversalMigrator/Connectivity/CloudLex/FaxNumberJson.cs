/*
 * JSON shape for a fax number keyed through JsonRecord<string>. The debugger display shows the
 * number as data and the department as a postfix.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record FaxNumberJson : JsonRecord<string> {

    public string Department { get; init; } = default!;
    public string Value      { get; init; } = default!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value)
            .Postfix.Add(Department);

}
