/*
 * Maps rows of one legacy table into immutable Company records that carry the inherited audit
 * fields plus an active flag, full name, EIN and notes. ListAsync passes the private Parser and a
 * table name to LegacyParser.ListAsync, which yields Company records to the caller. Equality,
 * hashing, text output and the copy constructor each handle the base members first and then the
 * four own properties in one fixed order. A new property has to be added to all of them, and to
 * Parser, to stay consistent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record Company : AuditRecord, IEquatable<Company>
{
    /// <summary>
    /// Record equality compares EqualityContract, so a Company is never equal to an instance of
    /// another record type, even one that shares the same base values.
    /// </summary>
    protected override Type EqualityContract => typeof(Company);

    public required bool IsActive { get; init; }

    public required string FullName { get; init; }

    public required string EIN { get; init; }

    public required string Notes { get; init; }

    /// <summary>
    /// Adds FullName to the data part of the debugger display, after whatever the base builder put
    /// there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);
    }
    /// <summary>
    /// Builds one Company from the current row. The audit fields and IsActive use their own Context
    /// helpers, FullName and EIN use TryParseString with true, and Notes uses Context.Notes. The
    /// indices 1 to 6 and 62 are the same ones the other record types here use for the matching
    /// fields.
    /// </summary>
    private static Company Parser(DataReaderParserContext Context)
    {
        return
            new Company
            {
                Id = Context.Id(App.Sequence(1)),
                Created_At = Context.Created_At(App.Sequence(2)),
                Updated_At = Context.Updated_At(App.Sequence(3)),
                Created_By = Context.Created_By(App.Sequence(4)),
                Updated_By = Context.Updated_By(App.Sequence(5)),
                IsActive = Context.IsActive(App.Sequence(6)),
                FullName = Context.TryParseString(App.Sequence(56), true),
                EIN = Context.TryParseString(App.Sequence(57), true),
                Notes = Context.Notes(App.Sequence(62))
            };
    }
    public static IAsyncEnumerable<Company> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Index 58 selects this type's table; each record type here passes its own index.
        var tableName = App.Sequence(58);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append(App.Sequence(59));
        builder.Append(App.Sequence(92));
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator is written only when the base printed something, so the output has no
        // leading separator when the base has no members.
        if (base.PrintMembers(builder))
        {
            builder.Append(App.Sequence(91));
        }
        builder.Append(App.Sequence(129));
        builder.Append(IsActive.ToString());
        builder.Append(App.Sequence(60));
        builder.Append(FullName);
        builder.Append(App.Sequence(61));
        builder.Append(EIN);
        builder.Append(App.Sequence(133));
        builder.Append(Notes);
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash, then for each property multiplies the running value by
        // -1521134295 and adds that property's hash. Overflow wraps in the default unchecked
        // context. For example, with a base hash h, the value after IsActive is h * -1521134295 +
        // hash(IsActive). The fields are taken in the same order Equals compares them.
        return (((((((base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(FullName)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(EIN)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes);
    }

    public virtual bool Equals(Company? other)
    {
        // other! depends on base.Equals returning false for a null argument, as record equality
        // does, so the property comparisons run only for a non-null Company.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(IsActive, other!.IsActive) && EqualityComparer<string>.Default.Equals(FullName, other.FullName) && EqualityComparer<string>.Default.Equals(EIN, other.EIN) && EqualityComparer<string>.Default.Equals(Notes, other.Notes));
    }

    /// <summary>
    /// Copy constructor that `with` expressions use. SetsRequiredMembers lets it stand in for the
    /// required initializers, because it copies the base and then every own property.
    /// </summary>
    [SetsRequiredMembers]
    protected Company(Company original)
        : base(original)
    {
        IsActive = original.IsActive;
        FullName = original.FullName;
        EIN = original.EIN;
        Notes = original.Notes;
    }

    /// <summary>
    /// Parser calls this through an object initializer, which must set every required property.
    /// </summary>
    public Company()
    {
    }
}
