/*
 * Represents a contact's clerk link with no fields of its own. Parser fills only the inherited Id,
 * ContactId and timestamps, and ListAsync lists the rows of the SQL_ContactReference_Clerk query
 * through LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record ContactReference_Clerk : ContactReference, IEquatable<ContactReference_Clerk>
{
    static ContactReference_Clerk Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    ContactId = Context.ContactId(),
                    Created_At = Context.Created_At(),
                    Updated_At = Context.Updated_At(),
                }
                ;

    public static IAsyncEnumerable<ContactReference_Clerk> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_ContactReference_Clerk,
                                    Token
                                    );

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference_Clerk");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Adds nothing to ContactReference's members, whose PrintMembers always returns true, so
    /// ToString always ends with a space before the brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
        => base.PrintMembers(builder);

    public override int GetHashCode()
        => base.GetHashCode();

    /// <summary>
    /// Equality and hashing defer entirely to ContactReference, so two clerk links match when the
    /// base record state, ContactId and both timestamps match.
    /// </summary>
    public virtual bool Equals(ContactReference_Clerk? other)
        => ReferenceEquals(this, other) || base.Equals(other);
    [SetsRequiredMembers]
    protected ContactReference_Clerk(ContactReference_Clerk original)
        : base(original)
    { }

    /// <summary>
    /// Public so that Parser's new () can build instances.
    /// </summary>
    public ContactReference_Clerk()
    { }
}
