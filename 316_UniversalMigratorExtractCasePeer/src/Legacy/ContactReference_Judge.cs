/*
 * Represents a contact's judge link, adding a Deliberation string to ContactReference. Parser
 * reads Deliberation, the id, the contact id and both timestamps from the reader context.
 * ListAsync lists the results of SQL_ContactReference_Judge through LegacyParser.ListAsync.
 * Equality, hashing, printing and copying extend the base versions with the one added property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record ContactReference_Judge : ContactReference, IEquatable<ContactReference_Judge>
{
    public required string Deliberation { get; init; }

    /// <summary>
    /// Deliberation uses the null-forgiving operator, so a null column value is kept as null
    /// despite the non-nullable declaration.
    /// </summary>
    static ContactReference_Judge Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    Deliberation = Context.TryParseString(Column.ContactReference_Judge_Deliberation)!,

                    ContactId = Context.ContactId(),
                    Created_At = Context.Created_At(),
                    Updated_At = Context.Updated_At(),
                }
                ;

    public static IAsyncEnumerable<ContactReference_Judge> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_ContactReference_Judge,
                                    Token
                                    );

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference_Judge");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// The output ends "Updated_At = ..., Deliberation = value" because the base members print
    /// first.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Deliberation");
        builder.Append(" = ");
        builder.Append((object?)Deliberation);
        return true;
    }

    /// <summary>
    /// With base hash b and Deliberation hash d, the result is b * -1521134295 + d; a null
    /// Deliberation gives d = 0.
    /// </summary>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Deliberation);

    public virtual bool Equals(ContactReference_Judge? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(Deliberation, other.Deliberation);
    /// <summary>
    /// Hands inherited members to ContactReference's copy constructor, then copies Deliberation;
    /// SetsRequiredMembers lets with-expressions skip the initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected ContactReference_Judge(ContactReference_Judge original)
        : base(original)
    {
        Deliberation = original.Deliberation;
    }

    public ContactReference_Judge()
    { }
}
