/*
 * Holds one named setting as a keyed storage row, with nullable value slots for bool, string,
 * long, double and date, and builds debugger text from them.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class DatabaseSettingStorage : StorageBase<long>
{
    public string? Name { get; set; }
    public bool? BoolValue { get; set; }
    public string? StringValue { get; set; }
    public long? LongValue { get; set; }
    public double? DoubleValue { get; set; }
    public DateTimeOffset? DateValue { get; set; }
    /// <summary>
    /// Extends the base text (Id and redacted status) with Name under the Id section, then adds
    /// each value slot under Data in declaration order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
               .Id
               .Add ( Name )
               .Data
               .Add ( BoolValue )
               .Data
               .Add ( StringValue )
               .Data
               .Add ( LongValue )
               .Data
               .Add ( DoubleValue )
               .Data
               .Add ( DateValue );
    }
}
