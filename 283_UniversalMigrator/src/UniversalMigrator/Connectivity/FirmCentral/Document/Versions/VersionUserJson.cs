/*
 * Describes a user attached to a version as a JsonBase record: an id plus last, first, middle and
 * preferred names. Equality, hashing and ToString cover all five strings after the base members.
 * The debugger display from GetDebuggerDisplayBuilder shows only the id and three of the names.
 * VersionJson relies on this value equality when it compares CreatedBy and ModifiedBy.
 */
using System;
using System.Collections.Generic;
using System.Text;

using static System.Diagnostics.Debugger;


namespace UniversalMigrator.Connectivity.FirmCentral.Document.Versions;

public record VersionUserJson : JsonBase
{
    protected override Type EqualityContract => GetType();

    public string UserGuid { get; init; } = null!;
    public string LastName { get; init; } = null!;
    public string FirstName { get; init; } = null!;
    public string MiddleName { get; init; } = null!;
    public string PreferredName { get; init; } = null!;

    /// <summary>
    /// Extends the base display by adding UserGuid to Id and the names to Data in first, middle,
    /// last order, unlike the last-first order used by ToString. PreferredName is left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserGuid).Data.Add([FirstName, MiddleName, LastName]);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("VersionUserJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString(); 
    }
    protected 
        override bool 
        PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(UserGuid));
        builder.Append(" = ");
        builder.Append((object?)UserGuid);
        builder.Append(", ");

        builder.Append(nameof(LastName));
        builder.Append(" = ");
        builder.Append((object?)LastName);
        builder.Append(", ");

        builder.Append(nameof(FirstName));
        builder.Append(" = ");
        builder.Append((object?)FirstName);
        builder.Append(", ");

        builder.Append(nameof(MiddleName));
        builder.Append(" = ");
        // A null name appends nothing, so an unset MiddleName prints as "MiddleName = " followed
        // directly by the separator.
        builder.Append((object?)MiddleName);
        builder.Append(", ");

        builder.Append(nameof(PreferredName));
        builder.Append(" = ");
        builder.Append((object?)PreferredName);
        return true;
    }



    public override int GetHashCode()
    {
        // Example: base 0 and a UserGuid hashing to 4 give 4, and LastName is then folded in as 4
        // * -1521134295 + hash(LastName).
        return ((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UserGuid)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PreferredName);
    }

    public virtual bool Equals(VersionUserJson? other)
    {
        // Names are compared with default string equality, which is ordinal and case-sensitive, so
        // "Ann" and "ann" differ.
        return (object)(this) == other ||
            (base.Equals(other) && EqualityComparer<string>.Default.Equals(UserGuid, other.UserGuid) && EqualityComparer<string>.Default.Equals(LastName, other.LastName) 
                && EqualityComparer<string>.Default.Equals(FirstName, other.FirstName) 
                && EqualityComparer<string>.Default.Equals(MiddleName, other.MiddleName) 
                && EqualityComparer<string>.Default.Equals(PreferredName, other.PreferredName));
    }


    protected VersionUserJson(VersionUserJson original) : base(original)
    {
        this.UserGuid = original.UserGuid;
        this.LastName = original.LastName;
        this.FirstName = original.FirstName;
        this.MiddleName = original.MiddleName;
        this.PreferredName = original.PreferredName;
    }

    public VersionUserJson()
    {
    }
}
