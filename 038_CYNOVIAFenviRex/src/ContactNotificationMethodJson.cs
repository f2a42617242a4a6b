/*
 * Read-side record for a contact notification method, holding an address, notes and a method kind,
 * plus a nullable participant foreign key; every value can be set only at initialization.
 */
namespace CYNOVIA.FenviRex;

public record ContactNotificationMethodJson : JsonBase<long, ContactNotificationMethodForeignKeysJson>
{
    public string Address
    {
        get;
        init;
    }

    public string Notes
    {
        get;
        init;
    }

    public ContactNotificationMethodKind NotificationMethod
    {
        get;
        init;
    }

    /// <summary>
    /// Chains Address onto the Data of the builder the base returns, so the debugger view also
    /// shows the address.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Address);
    }
}

public record ContactNotificationMethodForeignKeysJson : ForeignKeysJson
{
    /// <summary>
    /// Nullable, so it stays null when no participant value is set.
    /// </summary>
    public long? Participant
    {
        get;
        init;
    }
}
