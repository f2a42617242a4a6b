/*
 * Represents a contact's court-house link, adding a County and a Type string to the inherited
 * ContactReference fields. Parser reads both from their own columns alongside the id, contact id
 * and timestamps. ListAsync lists the results of SQL_ContactReference_CourtHouse through
 * LegacyParser.ListAsync. Equality, hashing and printing extend the base versions with the two new
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record ContactReference_CourtHouse : ContactReference, IEquatable<ContactReference_CourtHouse>
{
    public required string County { get; init; }

    public required string Type { get; init; }

    /// <summary>
    /// Puts Type into the display's Type part and County into its Data part, after whatever the
    /// base added.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(County)
                ;
    /// <summary>
    /// County and Type use the null-forgiving operator, so a null from TryParseString is kept as
    /// null in these non-nullable properties.
    /// </summary>
    static ContactReference_CourtHouse Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    ContactId = Context.ContactId(),
                    County = Context.TryParseString(Column.ContactReference_CourtHouse_County)!,
                    Type = Context.TryParseString(Column.ContactReference_CourtHouse_Type)!,
                    Created_At = Context.Created_At(),
                    Updated_At = Context.Updated_At(),
                }
                ;

    public static IAsyncEnumerable<ContactReference_CourtHouse> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_ContactReference_CourtHouse,
                                    Token
                                    );

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference_CourtHouse");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Prints County and then Type after the base members, so the output ends "..., County = X,
    /// Type = Y"; a null value prints as nothing after " = ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("County");
        builder.Append(" = ");
        builder.Append((object?)County);
        builder.Append(", ");
        builder.Append("Type");
        builder.Append(" = ");
        builder.Append((object?)Type);
        return true;
    }

    /// <summary>
    /// Two more fold steps over the base hash: with base hash b, County hash c and Type hash t, the
    /// result is (b * -1521134295 + c) * -1521134295 + t.
    /// </summary>
    public override int GetHashCode()
        => ((base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(County)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Type);

    public virtual bool Equals(ContactReference_CourtHouse? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(County, other.County) && EqualityComparer<string?>.Default.Equals(Type, other.Type);
    [SetsRequiredMembers]
    protected ContactReference_CourtHouse(ContactReference_CourtHouse original)
        : base(original)
    {
        County = original.County;
        Type = original.Type;
    }

    public ContactReference_CourtHouse()
    { }
}
