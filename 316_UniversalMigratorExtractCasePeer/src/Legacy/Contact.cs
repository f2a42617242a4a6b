/*
 * Maps one row of legacy contact data into an immutable Contact record and lists all such rows.
 * ListAsync passes the private Parser and the SQL_Contact query to LegacyParser.ListAsync, which
 * returns the results as an async sequence. Parser reads the id, the contact type, five text
 * columns and both timestamps from a DataReaderParserContext. Equality, hashing, text output and
 * copying first defer to LegacyRecord<long> and then cover the eight properties declared here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal partial record Contact : LegacyRecord<long>, IEquatable<Contact>
{
    public required long ContactTypeId { get; init; }

    /// <summary>
    /// Company and the other text properties are declared non-nullable, but Parser fills them with
    /// the null-forgiving operator, so a null from TryParseString is stored as null; Equals,
    /// GetHashCode and PrintMembers all accept null.
    /// </summary>
    public required string Company { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Note { get; init; }

    public required DateTime Created_At { get; init; }

    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Adds Company, FirstName and LastName to the Data part of the base display; MiddleName, Note
    /// and the timestamps are not shown there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Company, FirstName, LastName)
                ;

    /// <summary>
    /// Every property is required and set through this initializer, which is why the public
    /// parameterless constructor must exist.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context)
        => new ()
                {
                    Id = Context.Id(),
                    ContactTypeId = Context.TryParseLong(Column.Contact_Contact_Type_Id),

                    Company = Context.TryParseString(Column.Contact_Company)!,
                    FirstName = Context.TryParseString(Column.Contact_First_Name)!,
                    MiddleName = Context.TryParseString(Column.Contact_Middle_Name)!,
                    LastName = Context.TryParseString(Column.Contact_Last_Name)!,
                    Note = Context.TryParseString(Column.Contact_Note)!,

                    Created_At = Context.Created_At(),
                    Updated_At = Context.Updated_At(),
                }
                ;

    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString,
                                    ConnectionType,
                                    Parser,
                                    SQL_Contact,
                                    Token
                                    );

    /// <summary>
    /// Produces "Contact { ... }"; because PrintMembers here always returns true, a space always
    /// comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("Contact");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// The ", " separator is added only when the base printed something, then each property follows
    /// as Name = value; a null string appends nothing, giving for example "Note = , ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("ContactTypeId");
        builder.Append(" = ");
        builder.Append(ContactTypeId.ToString());
        builder.Append(", ");
        builder.Append("Company");
        builder.Append(" = ");
        builder.Append((object?)Company);
        builder.Append(", ");
        builder.Append("FirstName");
        builder.Append(" = ");
        builder.Append((object?)FirstName);
        builder.Append(", ");
        builder.Append("MiddleName");
        builder.Append(" = ");
        builder.Append((object?)MiddleName);
        builder.Append(", ");
        builder.Append("LastName");
        builder.Append(" = ");
        builder.Append((object?)LastName);
        builder.Append(", ");
        builder.Append("Note");
        builder.Append(" = ");
        builder.Append((object?)Note);
        builder.Append(", ");
        builder.Append("Created_At");
        builder.Append(" = ");
        builder.Append(Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At");
        builder.Append(" = ");
        builder.Append(Updated_At.ToString());
        return true;
    }

    /// <summary>
    /// Starts from the base hash and folds in each field by multiplying by -1521134295 and adding
    /// that field's hash; a null string contributes 0, so for it that step only multiplies.
    /// </summary>
    public override int GetHashCode()
        => (((((((base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ContactTypeId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Company)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Note)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(Updated_At);

    /// <summary>
    /// Member comparisons run only if base.Equals accepts other, so other is not dereferenced
    /// before that check passes; strings compare by ordinal value through the default comparer.
    /// </summary>
    public virtual bool Equals(Contact? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long>.Default.Equals(ContactTypeId, other.ContactTypeId) && EqualityComparer<string?>.Default.Equals(Company, other.Company) && EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string?>.Default.Equals(LastName, other.LastName) && EqualityComparer<string?>.Default.Equals(Note, other.Note) && EqualityComparer<DateTime>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<DateTime>.Default.Equals(Updated_At, other.Updated_At);
    /// <summary>
    /// Copy constructor used by with-expressions; SetsRequiredMembers tells the compiler it assigns
    /// every required property, so callers need no initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected Contact(Contact original)
        : base((LegacyRecord<long>)original)
    {
        ContactTypeId = original.ContactTypeId;
        Company = original.Company;
        FirstName = original.FirstName;
        MiddleName = original.MiddleName;
        LastName = original.LastName;
        Note = original.Note;
        Created_At = original.Created_At;
        Updated_At = original.Updated_At;
    }

    public Contact()
    { }
}
