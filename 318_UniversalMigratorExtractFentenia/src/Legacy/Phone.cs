/*
 * Loads every row of hd_contacts_extra_phone_rec as a Phone. A Phone holds a contact's number
 * split into country code, area code, number and extension, plus a primary flag and numeric label
 * and type keys. ListAsync passes the query and the private Parser to __CustomParser.ListAsync,
 * which maps each row through Parser. Equals, GetHashCode and PrintMembers each cover all eight
 * fields on top of the LegacyRecord<long> base, so adding or removing a property means updating
 * all three together.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Phone : LegacyRecord<long>, IEquatable<Phone>
{
    protected override Type EqualityContract =>
        typeof(Phone);

    /// <summary>
    /// The contact key, read through the people-id reader, which is the same reader
    /// NoteRelatedContact uses for its parent.
    /// </summary>
    public required long ContactId { get; init; }
    public required long PhoneLabelId { get; init; }
    public required long PhoneTypeId { get; init; }
    public required bool IsPrimary { get; init; }
    /// <summary>
    /// The four number parts may be null. The ! marks in Equals and GetHashCode do not change that:
    /// the default string comparer hashes null to 0 and treats two nulls as equal, but a null is
    /// not equal to "".
    /// </summary>
    public required string? CountryCode { get; init; }
    public required string? AreaCode { get; init; }
    public required string? Number { get; init; }
    public required string? Extension { get; init; }

    /// <summary>
    /// Appends the four number parts to the debugger display as a single sequence. The cast decides
    /// which Add overload receives the array.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add((IEnumerable<string?>)new string?[] { CountryCode, AreaCode, Number, Extension });

    private static Phone Parser(
        DataReaderParserContext Context
    ) =>
        new Phone
        {
            Id = Context.Id(hd_contacts_extra_phone_rec.ROW_ID),
            ContactId = Context.PeopleId(hd_contacts_extra_phone_rec.CONTACT_REC_ID),
            IsPrimary = Context.IsPrimary(hd_contacts_extra_phone_rec.IS_PRIMARY),
            PhoneLabelId = Context.TryParseLong(hd_contacts_extra_phone_rec.PHONE_LABEL),
            PhoneTypeId = Context.TryParseLong(hd_contacts_extra_phone_rec.PHONE_TYPE),
            CountryCode = Context.TryParseString(hd_contacts_extra_phone_rec.COUNTRY_CODE, true),
            AreaCode = Context.TryParseString(hd_contacts_extra_phone_rec.AREA_CODE, true),
            Number = Context.TryParseString(hd_contacts_extra_phone_rec.PHONE, true),
            Extension = Context.TryParseString(hd_contacts_extra_phone_rec.EXTENSION_3, true),
        };

    public static IAsyncEnumerable<Phone> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var SqlText = @"
SELECT
	*
FROM
	hd_contacts_extra_phone_rec;
";

        return __CustomParser.ListAsync<Phone>(
            ConnectionString,
            ConnectionType,
            Parser,
            SqlText,
            Token
        );
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(nameof(Phone));
        builder.Append(" { ");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(
        StringBuilder builder
    )
    {
        // Base members are printed first, and a comma follows only if the base printed any, so the
        // list never starts with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(ContactId));
        builder.Append(" = ");
        builder.Append(ContactId.ToString());
        builder.Append(", ");
        builder.Append(nameof(PhoneLabelId));
        builder.Append(" = ");
        builder.Append(PhoneLabelId.ToString());
        builder.Append(", ");
        builder.Append(nameof(PhoneTypeId));
        builder.Append(" = ");
        builder.Append(PhoneTypeId.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsPrimary));
        builder.Append(" = ");
        builder.Append(IsPrimary.ToString());
        builder.Append(", ");
        builder.Append(nameof(CountryCode));
        builder.Append(" = ");
        // A null part appends nothing, so a null CountryCode and an empty one both print as
        // "CountryCode = ".
        builder.Append(CountryCode);
        builder.Append(", ");
        builder.Append(nameof(AreaCode));
        builder.Append(" = ");
        builder.Append(AreaCode);
        builder.Append(", ");
        builder.Append(nameof(Number));
        builder.Append(" = ");
        builder.Append(Number);
        builder.Append(", ");
        builder.Append(nameof(Extension));
        builder.Append(" = ");
        builder.Append(Extension);

        // Always returns true, so ToString always puts a space before the closing brace.
        return true;
    }

    /// <summary>
    /// Folds the fields in declaration order as h = h * -1521134295 + fieldHash. For example, with
    /// a base hash of 0 and ContactId 3, the first step gives 3, and the next step multiplies 3 by
    /// -1521134295 and then adds PhoneLabelId's hash.
    /// </summary>
    public override int GetHashCode() =>
        (((((((base.GetHashCode() * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(ContactId)) * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(PhoneLabelId)) * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(PhoneTypeId)) * -1521134295 +
        EqualityComparer<bool>.Default.GetHashCode(IsPrimary)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(CountryCode!)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(AreaCode!)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(Number!)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(Extension!);

    /// <summary>
    /// Returns early for the same instance. Otherwise the base check must pass before other is
    /// dereferenced, and the fields are then compared in the same order they are hashed.
    /// </summary>
    public virtual bool Equals(
        Phone? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other) &&
            EqualityComparer<long>.Default.Equals(ContactId, other!.ContactId) &&
            EqualityComparer<long>.Default.Equals(PhoneLabelId, other.PhoneLabelId) &&
            EqualityComparer<long>.Default.Equals(PhoneTypeId, other.PhoneTypeId) &&
            EqualityComparer<bool>.Default.Equals(IsPrimary, other.IsPrimary) &&
            EqualityComparer<string>.Default.Equals(CountryCode!, other.CountryCode!) &&
            EqualityComparer<string>.Default.Equals(AreaCode!, other.AreaCode!) &&
            EqualityComparer<string>.Default.Equals(Number!, other.Number!) &&
            EqualityComparer<string>.Default.Equals(Extension!, other.Extension!)
        );
}
