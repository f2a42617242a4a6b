#nullable enable
namespace UniversalMigrator.Storage;

/// <summary>
/// Base for every address kind; Subject and Description default to empty, never null.
/// </summary>
public abstract class AddressPacket : PolymorphicPacket, ISubject, IDescription
{
    public bool IsPrimary { get; set; }
    public AddressPacketLocation Location { get; set; }
    public string Subject { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// What stands before a number that already begins with its own prefix: nothing, so that the
    /// prefix is not written twice.
    /// </summary>
    public static string LocationPrefix => string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Subject).Postfix.Add(Location);
    /// <summary>
    /// No address-specific rule at this level; subclasses add their own value checks.
    /// </summary>
    public override bool IsValid() => base.IsValid();
}
