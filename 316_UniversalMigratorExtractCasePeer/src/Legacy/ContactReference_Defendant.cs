/*
 * Represents a contact's defendant link, adding a Role string to ContactReference. Parser reads
 * Role along with the inherited id, contact id and timestamps. ListAsync lists the rows of
 * SQL_ContactReference_Defendant through LegacyParser.ListAsync, and the equality, hash and print
 * members extend the base versions with Role.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record ContactReference_Defendant : ContactReference, IEquatable<ContactReference_Defendant>
{
    public required string Role { get; init; }

    /// <summary>
    /// Role is required but non-nullable only at compile time, so because of the ! operator a null
    /// from TryParseString is kept as null.
    /// </summary>
    static ContactReference_Defendant Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    Role = Context.TryParseString(Column.ContactReference_Defendant_Role)!,

                    ContactId = Context.ContactId(),
                    Created_At = Context.Created_At(),
                    Updated_At = Context.Updated_At(),
                }
                ;

    public static IAsyncEnumerable<ContactReference_Defendant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_ContactReference_Defendant,
                                    Token
                                    );

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference_Defendant");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Role");
        builder.Append(" = ");
        builder.Append((object?)Role);
        return true;
    }

    /// <summary>
    /// One fold step: the base hash times -1521134295 plus Role's hash; a null Role hashes to 0,
    /// which leaves just the product.
    /// </summary>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Role);

    /// <summary>
    /// Role is compared only after base.Equals succeeds, using ordinal string equality.
    /// </summary>
    public virtual bool Equals(ContactReference_Defendant? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(Role, other.Role);
    [SetsRequiredMembers]
    protected ContactReference_Defendant(ContactReference_Defendant original)
        : base(original)
    {
        // Inherited members have already been copied by ContactReference's copy constructor before
        // this line runs.
        Role = original.Role;
    }

    public ContactReference_Defendant()
    { }
}
