/*
 * Holds one Harvest JSON phone entry as init-only strings on top of FieldJson. Its debugger
 * display extends the base record's with the type label and the number.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public record PhoneNumberJson : FieldJson
{
    public string?                                          Number
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string?                                          Extension
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string?                                          Type
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    /// <summary>
    /// Calls the base first, so FieldJson's display parts come before Type and Number, either of
    /// which may be null.
    /// </summary>
    public override System.DisplayBuilder       GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Number);
}
