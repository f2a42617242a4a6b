/*
 * An address packet for a web address, which is valid only when the value is not blank.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class WebAddressPacket : AddressPacket
{
    public string Value { get; set; } = string.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
    public override bool IsValid() => base.IsValid() && Value.IsNotBlank();
}
