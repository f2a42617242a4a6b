/*
 * Holds one postal address from Harvest JSON as seven optional init-only strings on top of
 * FieldJson. Only the first address line reaches the debugger display, appended after whatever the
 * base record contributes.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public record PostalAddressJson : FieldJson
{
    public string? Line1   
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string? Line2
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string? Locality
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string? Region
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    /// <summary>
    /// Zip_Code and Zip_Four are kept as separate strings, so nothing here joins, pads or checks
    /// them.
    /// </summary>
    public string? Zip_Code
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string? Zip_Four
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string? Country_Code
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Line1);
}
