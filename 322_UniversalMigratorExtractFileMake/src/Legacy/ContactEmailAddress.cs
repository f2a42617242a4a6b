/*
 * Turns rows of a legacy email-address table into immutable ContactEmailAddress records. Each
 * record holds audit fields, a type, the address value, a numeric display order, a parent contact
 * id and notes. ListAsync pairs the private Parser with this type's table name and passes both to
 * LegacyParser.ListAsync. Equality, hashing and printing run through the base and then the five
 * own properties in declaration order, so a new property must be added to each of them and to the
 * copy constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactEmailAddress : AuditRecord, IEquatable<ContactEmailAddress>
{
    protected override Type EqualityContract => typeof(ContactEmailAddress);

    public required string Type { get; init; }

    public required string Value { get; init; }

    public required long DisplayOrder { get; init; }

    public required string ParentContactId { get; init; }

    public required string Notes { get; init; }

    /// <summary>
    /// The debugger display gets the address value added to its data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value);
    }
    /// <summary>
    /// Unlike Company and Contact, this type reads no IsActive column. Type comes through
    /// Context.Type with index 90, and DisplayOrder is a long from Context.Sequence with index 115.
    /// ParentContactId and Value come through TryParseString with true, and Notes with 62. The
    /// initializer order differs from the declaration order, but every required property is still
    /// set.
    /// </summary>
    private static ContactEmailAddress Parser(DataReaderParserContext Context)
    {
        return new ContactEmailAddress
        {
            Id = Context.Id(App.Sequence(1)),
            Created_At = Context.Created_At(App.Sequence(2)),
            Updated_At = Context.Updated_At(App.Sequence(3)),
            Created_By = Context.Created_By(App.Sequence(4)),
            Updated_By = Context.Updated_By(App.Sequence(5)),
            Type = Context.Type(App.Sequence(90)),
            ParentContactId = Context.TryParseString(App.Sequence(86), true),
            Value = Context.TryParseString(App.Sequence(114), true),
            DisplayOrder = Context.Sequence(App.Sequence(115)),
            Notes = Context.Notes(App.Sequence(62))
        };
    }
    public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Index 116 selects the email-address table.
        var tableName = App.Sequence(116);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }

    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append(App.Sequence(117));
        builder.Append(App.Sequence(92));
        // A space always precedes the closing brace, because PrintMembers returns true.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(App.Sequence(91));
        }
        // The labels use indices 118, 120, 119, 121 and 133 in that order, so each label stays
        // paired with the property it precedes: Type, Value, DisplayOrder, ParentContactId, Notes.
        builder.Append(App.Sequence(118));
        builder.Append(Type);
        builder.Append(App.Sequence(120));
        builder.Append(Value);
        builder.Append(App.Sequence(119));
        builder.Append(DisplayOrder.ToString());
        builder.Append(App.Sequence(121));
        builder.Append(ParentContactId);
        builder.Append(App.Sequence(133));
        builder.Append(Notes);
        return true;
    }

    public override int GetHashCode()
    {
        // The long DisplayOrder is hashed through EqualityComparer<long>, and the strings through
        // EqualityComparer<string>. Each of the five steps multiplies by -1521134295 before
        // adding, in the same order Equals compares the properties.
        return (((((((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Type)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Value)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ParentContactId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes);
    }

    public virtual bool Equals(ContactEmailAddress? other)
    {
        // The reference check returns true at once for the same instance. Otherwise base.Equals
        // rejects null or a different contract before the five properties are compared.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Type, other!.Type) && EqualityComparer<string>.Default.Equals(Value, other.Value) && EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder) && EqualityComparer<string>.Default.Equals(ParentContactId, other.ParentContactId) && EqualityComparer<string>.Default.Equals(Notes, other.Notes));
    }

    /// <summary>
    /// Copies the base and then all five own properties, which satisfies the required members for
    /// `with` expressions.
    /// </summary>
    [SetsRequiredMembers]
    protected ContactEmailAddress(ContactEmailAddress original)
        : base(original)
    {
        Type = original.Type;
        Value = original.Value;
        DisplayOrder = original.DisplayOrder;
        ParentContactId = original.ParentContactId;
        Notes = original.Notes;
    }

    public ContactEmailAddress()
    {
    }
}
