/*
 * An address packet for a social platform alias, which is valid only when the alias is not blank.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class SocialAddressPacket : AddressPacket
{
    public string Platform { get; set; } = string.Empty;
    public string Alias { get; set; } = string.Empty;
    public override bool IsValid() => base.IsValid() && Alias.IsNotBlank();
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Platform).Data.Add(Alias);
}
