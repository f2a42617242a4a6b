/*
 * Describes one row of the countries table and reads every row through one fixed query, with
 * Parser turning each reader row into an immutable Country. ListAsync hands the SQL, the
 * connection details and Parser to LegacyParser.ListAsync, so the column names selected in the
 * query must match the names Parser asks the context for. The equality, hashing and text overrides
 * all cover the same five properties on top of the base record, which keeps Equals and GetHashCode
 * consistent with each other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using RecursiveDescent.Parsers.HStore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Countries available in Docketwise.
/// </summary>
internal record Country : LegacyRecord<long>
{
    /// <summary>
    /// Returning the exact type makes record equality treat a Country and a record of any other
    /// type as unequal, even when their values match.
    /// </summary>
    protected override Type EqualityContract => typeof(Country);

    /// <summary>
    /// The name of the country.
    /// </summary>
    public required string Name
    {
        get;
        init;
    }

    /// <summary>
    /// The alpha-2 ISO3166-1 country code.
    /// </summary>
    public required string CountryCode
    {
        get;
        init;
    }

    /// <summary>
    /// The country phone prefix.
    /// </summary>
    public required string PhonePrefix
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was created.
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was last updated.
    /// </summary>
    public required DateTimeOffset? Updated_At
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);

    /// <summary>
    /// Maps one reader row by column name, so each name passed here must appear in the SELECT list
    /// of ListAsync or that property cannot be read.
    /// </summary>
    private static Country Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id("id"),
            Name = Context.Name("name"),
            CountryCode = Context.TryParseString("country_code"),
            PhonePrefix = Context.TryParseString("phone_prefix"),
            Created_At = Context.Created_At("created_at"),
            Updated_At = Context.Updated_At("updated_at")
        };

    /// <summary>
    /// The query has no filter, so the result is every country row; the token is passed along to
    /// the shared listing so the read can be cancelled.
    /// </summary>
    public static IAsyncEnumerable<Country> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Sql = "SELECT id, name, country_code, phone_prefix, created_at, updated_at FROM countries";
        return LegacyParser.ListAsync
        (
            ConnectionString, ConnectionType,
            Parser, Sql,
            Token
        );
    }

    #region Object Overrides

    /// <summary>
    /// Produces text like "Country { &lt;base members&gt;, Name = France, ... }", where the space
    /// before the closing brace is written because PrintMembers returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Country");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(" ");
        builder.Append("}");
        return builder.ToString();
    }

    /// <summary>
    /// The comma separator is written only when the base wrote members; a null timestamp prints as
    /// nothing after the equals sign, since Nullable ToString gives an empty string.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Name");
        builder.Append(" = ");
        builder.Append(this.Name);
        builder.Append(", ");
        builder.Append("CountryCode");
        builder.Append(" = ");
        builder.Append(this.CountryCode);
        builder.Append(", ");
        builder.Append("PhonePrefix");
        builder.Append(" = ");
        builder.Append(this.PhonePrefix);
        builder.Append(", ");
        builder.Append("Created_At");
        builder.Append(" = ");
        builder.Append(this.Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At");
        builder.Append(" = ");
        builder.Append(this.Updated_At.ToString());
        return true;
    }

    /// <summary>
    /// unchecked lets the multiply-and-add wrap on overflow instead of throwing, and the same five
    /// fields that Equals compares are folded in, so equal records always hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = base.GetHashCode();
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(CountryCode);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(PhonePrefix);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At);
            return hashCode;
        }
    }

    /// <summary>
    /// other is dereferenced only after base.Equals returns true, so a null other has to be
    /// rejected there; the string comparisons are ordinal and case-sensitive.
    /// </summary>
    public virtual bool Equals(Country? other)
        => ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(Name, other!.Name)
            && EqualityComparer<string>.Default.Equals(CountryCode, other.CountryCode)
            && EqualityComparer<string>.Default.Equals(PhonePrefix, other.PhonePrefix)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Created_At, other.Created_At)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Updated_At, other.Updated_At));

    #endregion
}
