/*
 * Loads staff users from the legacy database. ListAsync builds a SELECT of staff name, login,
 * email, initials and timestamp columns, adds the caller's Schema text and StaffEmailSchema, and
 * gives the query and Parser to LegacyParser.ListAsync. Parser maps each row to a User through the
 * context helpers. The record also defines a debugger display of the three name parts, plus a
 * hand-written text form, hash and equality over its nine properties.
 */
using System.Collections.Immutable;
using System.Text;
using static UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;
using static Language;
using static EntrySchemas;

record User: LegacyRecord<string>
{
    required public string? FirstName { get; init; }
    required public string? MiddleName { get; init; }
    required public string? LastName { get; init; }
    required public string? UserName { get; init; }
    required public string? Email { get; init; }
    /// <summary>
    /// Read from the initials column by the same helper TaskEntry uses for its assigned staff, so
    /// the two hold values of the same form.
    /// </summary>
    required public ImmutableArray<string> Primary_Staff_Initials { get; init; }
    /// <summary>
    /// Filled from a constant column in the query, not from a stored staff column.
    /// </summary>
    required public long O_Name01 { get; init; }
    required public DateTime? Created_At_Local { get; init; }
    required public DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// Shows the first, middle and last names after the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(FirstName,
                     MiddleName,
                     LastName);
    }

    /// <summary>
    /// The strings use TryParseString with nullString: true, so these properties are nullable. Each
    /// timestamp is built from a separate date column and time column.
    /// </summary>
    static User Parser(DataReaderParserContext Context) => new User {
        Id = Context.TmId(staff__pkey),
        FirstName = Context.TryParseString(staff__nfirst,nullString: true),
        MiddleName = Context.TryParseString(staff__nmiddle,nullString: true),
        LastName = Context.TryParseString(staff__nlast,nullString: true),
        UserName = Context.TryParseString(staff__username,nullString: true),
        Email = Context.TryParseString(m_t_email_email,nullString: true),
        Primary_Staff_Initials = Context.Primary_Staff_Initials(staff__initials),
        O_Name01 = Context.TryParseLong(o_name01),
        Created_At_Local = Context.TmCreatedAt(staff__createdate, staff__createtime),
        Updated_At_Local = Context.TmUpdatedAt(staff__updatedate, staff__updatetime),
    };

    public static IAsyncEnumerable<User> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        // The o_name01 entry is a literal selected under that alias, so every row carries the same
        // value into TryParseLong.
        var schema = 
            $"{staff__pkey}, " +
            $"{staff__nfirst}, " +
            $"{staff__nmiddle}, " +
            $"{staff__nlast}, " +
            $"{staff__username}, " +
            $"{t_email_email}, " +
            $"{staff__initials}, " +
            $"'' AS {o_name01}, " +
            $"{staff__createdate}, " +
            $"{staff__createtime}, " +
            $"{staff__updatedate}, " +
            $"{staff__updatetime}";

        // Schema and StaffEmailSchema are joined by a single space with no comma. StaffEmailSchema
        // must continue whatever clause Schema leaves open.
        string query = $"SELECT {schema} {Schema} {StaffEmailSchema}";
            
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
    
    /// <summary>
    /// Gives text such as "User { ..., FirstName = Ann, MiddleName = , ... }". A null string
    /// appends nothing after the equals sign.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(User)}");
        builder.Append(" {");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base prints first, and a comma follows only when it reports writing something.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(FirstName)} = ");
        builder.Append(FirstName);
        builder.Append($", {nameof(MiddleName)} = ");
        builder.Append(MiddleName);
        builder.Append($", {nameof(LastName)} = ");
        builder.Append(LastName);
        builder.Append($", {nameof(UserName)} = ");
        builder.Append(UserName);
        builder.Append($", {nameof(Email)} = ");
        builder.Append(Email);
        builder.Append($", {nameof(Primary_Staff_Initials)} = ");
        builder.Append(Primary_Staff_Initials.ToString());
        builder.Append($", {nameof(O_Name01)} = ");
        // The long prints in its default decimal form.
        builder.Append(O_Name01.ToString());
        builder.Append($", {nameof(Created_At_Local)} = ");
        builder.Append(Created_At_Local.ToString());
        builder.Append($", {nameof(Updated_At_Local)} = ");
        builder.Append(Updated_At_Local.ToString());
        return true;
    }
    
    public override int GetHashCode()
    {
        // Folds the base hash and then the nine fields in declaration order with the shared
        // multiplier. The initials array contributes its reference hash.
        return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(UserName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(Primary_Staff_Initials)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(O_Name01)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Local)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Local);
    }
    
    public virtual bool Equals(User? other)
    {
        // A reference-equal pair short-circuits to true. Otherwise the base must match, then the
        // strings with ordinal comparison, the initials by array reference, O_Name01, and both
        // timestamps.
        return (object) this == (object) other || base.Equals((LegacyRecord<string>)other) && EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string?>.Default.Equals(LastName, other.LastName) && EqualityComparer<string?>.Default.Equals(UserName, other.UserName) && EqualityComparer<string?>.Default.Equals(Email, other.Email) && EqualityComparer<ImmutableArray<string>>.Default.Equals(Primary_Staff_Initials, other.Primary_Staff_Initials) && EqualityComparer<long>.Default.Equals(O_Name01, other.O_Name01) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Local, other.Updated_At_Local);
    }
}
