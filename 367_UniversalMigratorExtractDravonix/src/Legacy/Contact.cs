/*
 * Builds person-or-company contact records, keyed by a long record id, from the rows the
 * SelectActive query returns. ListAsync gives Parser and that query to LegacyParser; Parser
 * derives the contact type from the CORPORATION value and copies names, notes, email, web and four
 * phone numbers as strings. The debugger display adds the type and full name, and ToString with
 * PrintMembers writes every field in declaration order.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record Contact : LegacyRecord<long>
{
    public required ContactType Type { get; init; }

    public required long ContactRoleId { get; init; }

    public required string ReferenceCode { get; init; }

    public required string FullName { get; init; }

    /// <summary>
    /// Title, Prefix, FirstName, MiddleName, LastName and Suffix are filled from NAME_1 through
    /// NAME_6 in that order, not from a split of FullName.
    /// </summary>
    public required string Title { get; init; }

    public required string Prefix { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Suffix { get; init; }

    public required string Notes { get; init; }

    public required string Email { get; init; }

    public required string Web { get; init; }

    /// <summary>
    /// The four phone fields are kept separate, and this record applies no formatting; each holds
    /// whatever string the context returns for its key.
    /// </summary>
    public required string Phone_Primary { get; init; }

    public required string Phone_Fax { get; init; }

    public required string Phone_Home { get; init; }

    public required string Phone_Cell { get; init; }

    /// <summary>
    /// Adds Type and FullName on top of the base display, so a person and a company with the same
    /// name can be told apart in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(FullName);
    }

    private static Contact Parser(DataReaderParserContext Context)
    {
        ContactType type;
        // Only a CORPORATION value of exactly 0 means Person; any other number, such as 1 or -1,
        // gives Company.
        if (Context.TryParseLong("CORPORATION") == 0)
            type = ContactType.Person;
        else
            type = ContactType.Company;

        // Id comes from RecordId, while every string field uses its own property name as the key
        // through nameof, so renaming a property changes what is looked up.
        return new Contact()
        {
            Id = Context.RecordId(), // REC_ID

            ContactRoleId = Context.TryParseLong("REL_PARTY_TYPE"), // REL_PARTY_TYPE
            Type = type, // CORPORATION
            ReferenceCode = Context.TryParseString(nameof(ReferenceCode)), // ORIG_REC_ID
            FullName = Context.TryParseString(nameof(FullName)), // FULL_NAME
            Title = Context.TryParseString(nameof(Title)), // NAME_1
            Prefix = Context.TryParseString(nameof(Prefix)), // NAME_2
            FirstName = Context.TryParseString(nameof(FirstName)), // NAME_3
            MiddleName = Context.TryParseString(nameof(MiddleName)), // NAME_4
            LastName = Context.TryParseString(nameof(LastName)), // NAME_5
            Suffix = Context.TryParseString(nameof(Suffix)), // NAME_6
            Notes = Context.Notes(), // NOTES
            Email = Context.TryParseString(nameof(Email)), // EMAIL
            Web = Context.TryParseString(nameof(Web)), // WEB_PAGE
            Phone_Primary = Context.TryParseString(nameof(Phone_Primary)), // DEL_PHONE
            Phone_Fax = Context.TryParseString(nameof(Phone_Fax)), // DEL_FAX
            Phone_Home = Context.TryParseString(nameof(Phone_Home)), // DEL_PHONE_3
            Phone_Cell = Context.TryParseString(nameof(Phone_Cell)), // DEL_PHONE_4
        };
    }

    /// <summary>
    /// Rows that the SelectActive query leaves out never reach Parser.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = ContactExtractionRules.SelectActive;
        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// The form is "Contact { ... }"; the space before the closing brace is added only when
    /// PrintMembers returns true, which the override below always does.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(Contact));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the base members first, with ", " only if the base wrote any, then all seventeen
    /// fields in declaration order: Type by its enum name, ContactRoleId through long.ToString(),
    /// and the strings as they are.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Type)} = "));
        builder.Append(Type.ToString());
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(ContactRoleId)} = "));
        builder.Append(ContactRoleId.ToString());
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(ReferenceCode)} = "));
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(FullName)} = "));
        builder.Append(FullName);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Title)} = "));
        builder.Append(Title);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Prefix)} = "));
        builder.Append(Prefix);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(FirstName)} = "));
        builder.Append(FirstName);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(MiddleName)} = "));
        builder.Append(MiddleName);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(LastName)} = "));
        builder.Append(LastName);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Suffix)} = "));
        builder.Append(Suffix);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Notes)} = "));
        builder.Append(Notes);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Email)} = "));
        builder.Append(Email);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Web)} = "));
        builder.Append(Web);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Phone_Primary)} = "));
        builder.Append(Phone_Primary);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Phone_Fax)} = "));
        builder.Append(Phone_Fax);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Phone_Home)} = "));
        builder.Append(Phone_Home);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Phone_Cell)} = "));
        builder.Append(Phone_Cell);
        return true;
    }
}
