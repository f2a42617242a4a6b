namespace UniversalMigrator.Connectivity.ZenleVik;

using System;

/// <summary>JSON body of a ZenleVik v1 company record.</summary>
public record CompanyJson : ContactJson
{
    /// <summary>Company name.</summary>
    public String Name { get; init; } = a.ay.vm();

    /// <summary>Main phone number.</summary>
    public String? Main_Phone_Number { get; init; }

    /// <summary>Fax phone number.</summary>
    public String? Fax_Phone_Number { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
