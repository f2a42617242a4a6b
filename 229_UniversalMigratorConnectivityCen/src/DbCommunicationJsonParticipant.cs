/*
 * A communication participant record with a long key, address, name and numeric type.
 */
using System.Text.Json;


namespace UniversalMigrator.Connectivity.CenterBase;


public record DbCommunicationJsonParticipant : JsonRecord<long> {
    public long Type {
        get;
        init;
    }

    public string? Address {
        get;
        init;
    }

    public string? Name {
        get;
        init;
    }

    /// <summary>
    /// Shows Address as data, Name as postfix and Type as type in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Address).Postfix.Add(this.Name).Type.Add(this.Type);
    }
}
