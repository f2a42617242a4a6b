namespace UniversalMigrator.Storage;

/// <summary>
/// Specifies the kind of data a custom field holds and how it is presented.
///
/// Affects both data entry (e.g., rich text editor, date picker) and matching logic (where
/// applicable).
/// </summary>
public static class CustomFieldDefinitionPacketKind
{
    /// <summary>
    /// Unknown data type
    ///
    /// This is the value when a source data value cannot be mapped to a standard Kind.
    /// </summary>
    public static string Unknown { get; } = nameof(Unknown);

    /// <summary>
    /// A single line of plain text typically rendered in an `<input type="text">`.
    /// </summary>
    public static string TextLine { get; } = nameof(TextLine);

    /// <summary>
    /// A multi-line block of plain text typically rendered in a `<textarea>` element.
    /// </summary>
    public static string TextArea { get; } = nameof(TextArea);

    /// <summary>
    /// Upper limit for TextLine maximum length.
    /// </summary>
    public static long TextLine_MaxLength { get; } = 200;

    /// <summary>
    /// Chooses the kind from a source column's maximum length. The threshold is exclusive: a length
    /// of 199 gives TextLine, while exactly 200 or more gives TextArea. Zero and negative lengths
    /// also give TextLine.
    /// </summary>
    public static string TextLine_Or_TextArea(long MaxLength)
    {
        // Compared against TextLine_MaxLength, so changing that limit moves the boundary between
        // the two kinds.
        if (MaxLength < TextLine_MaxLength) return TextLine;
        return TextArea;
    }

    /// <summary>
    /// A block that supports HTML rendering such as an HTML-enabled text editor.
    /// </summary>
    public static string HtmlArea { get; } = nameof(HtmlArea);

    /// <summary>
    /// A choice from a drop-down list of preset values; callers also build the ids of such lists'
    /// labels under it.
    /// </summary>
    public static string DropDown { get; } = nameof(DropDown);

    /// <summary>
    /// Byte Array.
    /// </summary>
    public static string Base64Blob { get; } = nameof(Base64Blob);

    /// <summary>
    /// A number with a fractional part.
    /// </summary>
    public static string Number { get; } = nameof(Number);

    /// <summary>
    /// A whole number without a fractional part.
    /// </summary>
    public static string Integer { get; } = nameof(Integer);

    /// <summary>
    /// An amount of currency.
    /// </summary>
    public static string Money { get; } = nameof(Money);

    /// <summary>
    /// A calendar date without a time component.
    /// </summary>
    public static string Date { get; } = nameof(Date);

    /// <summary>
    /// A clock time without a date component.
    /// </summary>
    public static string Time { get; } = nameof(Time);

    /// <summary>
    /// A duration of time without a fixed date or time-of-day reference.
    /// </summary>
    public static string TimeSpan { get; } = nameof(TimeSpan);

    /// <summary>
    /// A combined date and time value.
    /// </summary>
    public static string DateTime { get; } = nameof(DateTime);

    /// <summary>
    /// A United States Social Security Number (SSN).
    /// </summary>
    public static string SocialSecurityNumber { get; } = nameof(SocialSecurityNumber);

    /// <summary>
    /// The first line of a recipient's postal address block (e.g., attention or care-of line).
    /// </summary>
    public static string Recipient_Line1 { get; } = nameof(Recipient_Line1);

    /// <summary>
    /// The second line of a recipient's postal address block.
    /// </summary>
    public static string Recipient_Line2 { get; } = nameof(Recipient_Line2);

    /// <summary>
    /// The first line of a street or postal address.
    /// </summary>
    public static string Address_Line1 { get; } = nameof(Address_Line1);

    /// <summary>
    /// The second line of a street or postal address.
    /// </summary>
    public static string Address_Line2 { get; } = nameof(Address_Line2);

    /// <summary>
    /// The name of a city, town, or other populated place.
    /// </summary>
    public static string City { get; } = nameof(City);

    /// <summary>
    /// The name or code of a state, province, or region.
    /// </summary>
    public static string State { get; } = nameof(State);

    /// <summary>
    /// A postal/zip code.
    /// </summary>
    public static string ZipCode { get; } = nameof(ZipCode);

    /// <summary>
    /// An email address.
    /// </summary>
    public static string EmailAddress { get; } = nameof(EmailAddress);

    /// <summary>
    /// A telephone number.
    /// </summary>
    public static string PhoneNumber { get; } = nameof(PhoneNumber);

    /// <summary>
    /// A facsimile (fax) telephone number.
    /// </summary>
    public static string FaxNumber { get; } = nameof(FaxNumber);

    /// <summary>
    /// A web address (URL).
    /// </summary>
    public static string WebAddress { get; } = nameof(WebAddress);

    /// <summary>
    /// A presents a yes/no (boolean) choice.
    /// </summary>
    public static string CheckBox { get; } = nameof(CheckBox);

    /// <summary>
    /// A presents choice of multiple options (boolean) with multiple options.
    /// </summary>
    public static string CheckBoxList { get; } = nameof(CheckBoxList);

    /// <summary>
    /// A field used as a text label rather than as data input.
    /// </summary>
    public static string Label { get; } = nameof(Label);

    /// <summary>
    /// A collection of all known packet values.
    /// </summary>
    public static System.Collections.Frozen.FrozenSet<string> All { get; } = System.Collections.Frozen.FrozenSet.ToFrozenSet(new[]
    {
        CustomFieldDefinitionPacketKind.Unknown,
        CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionPacketKind.HtmlArea,
        CustomFieldDefinitionPacketKind.Base64Blob,
        CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionPacketKind.Integer,
        CustomFieldDefinitionPacketKind.Date,
        CustomFieldDefinitionPacketKind.Time,
        CustomFieldDefinitionPacketKind.TimeSpan,
        CustomFieldDefinitionPacketKind.DateTime,
        CustomFieldDefinitionPacketKind.Money,
        CustomFieldDefinitionPacketKind.SocialSecurityNumber,
        CustomFieldDefinitionPacketKind.Recipient_Line1,
        CustomFieldDefinitionPacketKind.Recipient_Line2,
        CustomFieldDefinitionPacketKind.Address_Line1,
        CustomFieldDefinitionPacketKind.Address_Line2,
        CustomFieldDefinitionPacketKind.City,
        CustomFieldDefinitionPacketKind.State,
        CustomFieldDefinitionPacketKind.ZipCode,
        CustomFieldDefinitionPacketKind.EmailAddress,
        CustomFieldDefinitionPacketKind.PhoneNumber,
        CustomFieldDefinitionPacketKind.FaxNumber,
        CustomFieldDefinitionPacketKind.WebAddress,
        CustomFieldDefinitionPacketKind.CheckBox,
        CustomFieldDefinitionPacketKind.CheckBoxList,
        CustomFieldDefinitionPacketKind.Label,
    }, StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// True when the text starts with MigrationDbContextTables.Prefix, which marks a value as a
    /// link rather than as a plain kind name.
    /// </summary>
    public static bool IsLink(string Input)
    {
        // The input goes through AsText before the prefix check.
        return Input.AsText().StartsWith(new[] { MigrationDbContextTables.Prefix });
    }
}
