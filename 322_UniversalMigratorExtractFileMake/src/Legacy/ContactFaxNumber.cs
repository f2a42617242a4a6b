/*
 * Reads rows of a legacy fax-number table into immutable ContactFaxNumber records. Each record
 * holds audit fields, a type, display order, the number value, notes, a parent contact id and a
 * country code id. ListAsync hands the private Parser and this type's table name to
 * LegacyParser.ListAsync. Equality, hashing, printing and copying all go through the base and then
 * the six own properties in declaration order. Keep the four in step whenever a property changes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactFaxNumber : AuditRecord, IEquatable<ContactFaxNumber>
{
    protected override Type EqualityContract => typeof(ContactFaxNumber);

    public required string Type { get; init; }

    public required long DisplayOrder { get; init; }

    public required string Value { get; init; }

    public required string Notes { get; init; }

    public required string ParentContactId { get; init; }

    public required string CountryCodeId { get; init; }

    /// <summary>
    /// Unlike the other types here, this display puts Type into the type part and Value into the
    /// data part of the builder.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Value);
    }
    /// <summary>
    /// The Type, DisplayOrder, ParentContactId and Notes columns use the same indices as
    /// ContactEmailAddress (90, 115, 86 and 62). Only Value (124) and CountryCodeId (125) use
    /// indices of their own. No IsActive column is read.
    /// </summary>
    private static ContactFaxNumber Parser(DataReaderParserContext Context)
    {
        return new ContactFaxNumber
        {
            Id = Context.Id(App.Sequence(1)),
            Created_At = Context.Created_At(App.Sequence(2)),
            Updated_At = Context.Updated_At(App.Sequence(3)),
            Created_By = Context.Created_By(App.Sequence(4)),
            Updated_By = Context.Updated_By(App.Sequence(5)),
            Type = Context.Type(App.Sequence(90)),
            DisplayOrder = Context.Sequence(App.Sequence(115)),
            Value = Context.TryParseString(App.Sequence(124), true),
            Notes = Context.Notes(App.Sequence(62)),
            ParentContactId = Context.TryParseString(App.Sequence(86), true),
            CountryCodeId = Context.TryParseString(App.Sequence(125), true)
        };
    }
    public static IAsyncEnumerable<ContactFaxNumber> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Index 126 selects the fax-number table.
        var tableName = App.Sequence(126);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(App.Sequence(127));
        builder.Append(App.Sequence(92));
        // PrintMembers always returns true, so the output ends with a space and then the closing
        // brace.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// The base members come first, followed by a separator only when the base printed something.
    /// Then each of the six properties follows its label in declaration order.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(App.Sequence(91));
        }
        // The labels reuse the email-address indices 118, 119, 120, 121 and 133 for the shared
        // properties. Only CountryCodeId has its own label, 128.
        builder.Append(App.Sequence(118));
        builder.Append(Type);
        builder.Append(App.Sequence(119));
        builder.Append(DisplayOrder.ToString());
        builder.Append(App.Sequence(120));
        builder.Append(Value);
        builder.Append(App.Sequence(133));
        builder.Append(Notes);
        builder.Append(App.Sequence(121));
        builder.Append(ParentContactId);
        builder.Append(App.Sequence(128));
        builder.Append(CountryCodeId);
        return true;
    }

    public override int GetHashCode()
    {
        // Six multiply-and-add steps with -1521134295 follow the base hash, covering Type,
        // DisplayOrder (as a long), Value, Notes, ParentContactId and CountryCodeId. This is the
        // same property order Equals uses.
        return (((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Type)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Value)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ParentContactId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(CountryCodeId);
    }

    public virtual bool Equals(ContactFaxNumber? other)
    {
        // base.Equals rules out null and other record types first, so other! only dereferences a
        // ContactFaxNumber. CountryCodeId is compared like the other strings, by ordinal,
        // case-sensitive match.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Type, other!.Type) && EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder) && EqualityComparer<string>.Default.Equals(Value, other.Value) && EqualityComparer<string>.Default.Equals(Notes, other.Notes) && EqualityComparer<string>.Default.Equals(ParentContactId, other.ParentContactId) && EqualityComparer<string>.Default.Equals(CountryCodeId, other.CountryCodeId));
    }

    /// <summary>
    /// `with` expressions use this constructor. It copies the base and the six own properties,
    /// which is why it can be marked as setting all required members.
    /// </summary>
    [SetsRequiredMembers]
    protected ContactFaxNumber(ContactFaxNumber original)
        : base(original)
    {
        Type = original.Type;
        DisplayOrder = original.DisplayOrder;
        Value = original.Value;
        Notes = original.Notes;
        ParentContactId = original.ParentContactId;
        CountryCodeId = original.CountryCodeId;
    }

    /// <summary>
    /// Parser uses this constructor with an object initializer that assigns every required
    /// property.
    /// </summary>
    public ContactFaxNumber()
    {
    }
}
