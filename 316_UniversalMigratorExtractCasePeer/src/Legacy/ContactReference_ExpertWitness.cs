/*
 * Represents a contact's expert-witness link, adding a Note string to ContactReference. Unlike the
 * other links, Parser sets both timestamps to null instead of reading them, so every listed
 * instance has no dates. ListAsync lists the rows of SQL_ContactReference_ExpertWitness through
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record ContactReference_ExpertWitness : ContactReference, IEquatable<ContactReference_ExpertWitness>
{
    public required string Note { get; init; }

    /// <summary>
    /// Note comes from the Column.ContactReference_ExpertWitness column. Because Created_At and
    /// Updated_At are fixed to null, ToString prints "Created_At = , Updated_At = " and those two
    /// hash steps each add 0.
    /// </summary>
    static ContactReference_ExpertWitness Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    Note = Context.TryParseString(Column.ContactReference_ExpertWitness)!,

                    ContactId = Context.ContactId(),
                    Created_At = null,
                    Updated_At = null,
                }
                ;

    public static IAsyncEnumerable<ContactReference_ExpertWitness> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_ContactReference_ExpertWitness,
                                    Token
                                    );

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference_ExpertWitness");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Appends ", Note = value" after the base members; a null Note appends nothing after " = ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Note");
        builder.Append(" = ");
        builder.Append((object?)Note);
        return true;
    }

    /// <summary>
    /// Note's hash is folded onto the base hash, which already includes ContactId and the two null
    /// timestamps.
    /// </summary>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Note);

    public virtual bool Equals(ContactReference_ExpertWitness? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(Note, other.Note);
    [SetsRequiredMembers]
    protected ContactReference_ExpertWitness(ContactReference_ExpertWitness original)
        : base(original)
    {
        Note = original.Note;
    }

    /// <summary>
    /// Public so that Parser's new () initializer can build instances.
    /// </summary>
    public ContactReference_ExpertWitness()
    { }
}
