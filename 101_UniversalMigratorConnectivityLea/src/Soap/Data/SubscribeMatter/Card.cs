/*
 * Maps a "Card" XML element onto an immutable record through XmlSerializer attributes, with child
 * elements becoming string properties or nested shared XML types. Property names mostly match
 * their element names, so the attributes, not the C# names, define the wire format. ToString and
 * PrintMembers replace the record's generated text output: ToString wraps the type name and member
 * list in braces, and PrintMembers writes the base DisplayRecord's members first, then every
 * property declared here in declaration order.
 */
using System.Text;
using System.Xml.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot("Card")]
public record Card
    : DisplayRecord
    , IDeleteCode
{
    /// <summary>
    /// The element name keeps its underscore while the property drops it; renaming the property
    /// leaves the XML mapping unchanged, but changing the attribute string breaks deserialization
    /// of that element.
    /// </summary>
    [XmlElement("Table_TableId")] public string TableTableId { get; init; }

    /// <summary>
    /// Scalar elements such as this one are plain strings, so the serializer takes their text as-is
    /// with no type conversion; values like IsSupplier or MarketingConsent stay raw text and are
    /// not parsed into booleans here.
    /// </summary>
    [XmlElement("Order")] public string Order { get; init; }

    [XmlElement("Default")] public string Default { get; init; }

    [XmlElement("RecordId")] public string RecordId { get; init; }

    [XmlElement("DisplaySequence")] public string DisplaySequence { get; init; }

    [XmlElement("Reference")] public string Reference { get; init; }

    /// <summary>
    /// Nested complex elements such as this one are deserialized into their own types; an absent
    /// element leaves the property null.
    /// </summary>
    [XmlElement("Persons")] public PersonRecordIds Persons { get; init; }

    [XmlElement("Version")] public Version Version { get; init; }

    [XmlElement("CardId")] public string CardId { get; init; }

    [XmlElement("DeleteCode")] public string DeleteCode { get; init; }

    [XmlElement("Fields")] public SharedFields Fields { get; init; }

    [XmlElement("ShortName")] public string ShortName { get; init; }

    [XmlElement("FullName")] public string FullName { get; init; }

    [XmlElement("Type")] public string Type { get; init; }

    [XmlElement("IsSupplier")] public string IsSupplier { get; init; }

    [XmlElement("TitleType")] public string TitleType { get; init; }

    [XmlElement("Title")] public string Title { get; init; }

    [XmlElement("SalutationTitleType")] public string SalutationTitleType { get; init; }

    [XmlElement("SalutationTitle")] public string SalutationTitle { get; init; }

    [XmlElement("Description")] public string Description { get; init; }

    [XmlElement("Comments")] public string Comments { get; init; }

    [XmlElement("ACNType")] public string ACNType { get; init; }

    [XmlElement("SoleDirector")] public string SoleDirector { get; init; }

    [XmlElement("EmailType1")] public string EmailType1 { get; init; }

    [XmlElement("EmailType2")] public string EmailType2 { get; init; }

    [XmlElement("PhoneType1")] public string PhoneType1 { get; init; }

    [XmlElement("PhoneType2")] public string PhoneType2 { get; init; }

    [XmlElement("PhoneType3")] public string PhoneType3 { get; init; }

    [XmlElement("RegOffice")] public RegOffice RegOffice { get; init; }

    [XmlElement("CompanyTitle")] public string CompanyTitle { get; init; }

    [XmlElement("CompanyName")] public string CompanyName { get; init; }

    [XmlElement("ACN")] public string ACN { get; init; }

    [XmlElement("MarketingConsent")] public string MarketingConsent { get; init; }

    [XmlElement("BankAccount")] public BankAccount BankAccount { get; init; }

    [XmlElement("Addresses")] public Addresses Addresses { get; init; }

    [XmlElement("FutureAddresses")] public FutureAddresses FutureAddresses { get; init; }

    [XmlElement("WebAddresses")] public WebAddresses WebAddresses { get; init; }

    [XmlElement("PhoneNumbers")] public PhoneNumbers PhoneNumbers { get; init; }

    /// <summary>
    /// Typed as object, so no element shape is imposed on this content; PrintMembers writes it
    /// through Append(object), which appends the held value's ToString text, or nothing when it is
    /// null.
    /// </summary>
    [XmlElement("Trustees")] public object Trustees { get; init; }

    [XmlElement("DocList")] public object DocList { get; init; }

    [XmlElement("TradingName")] public string TradingName { get; init; }

    /// <summary>
    /// The output starts with "{" and the type name, then the member text from PrintMembers.
    /// Because the PrintMembers override below always returns true, a space is always added before
    /// the closing brace. For example, a Card with only TableTableId "T1" set ends in "TableTableId
    /// = T1, Order = , ..., TradingName =  }".
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: '{');
        builder.Append(value: nameof(Card));
        // PrintMembers reports whether it wrote anything, and that result alone decides whether
        // the separating space goes in before the brace.
        if (PrintMembers(builder: builder))
        {
            builder.Append(value: ' ');
        }

        builder.Append(value: '}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers
        (StringBuilder builder)
    {
        // Base members come first, and the ", " separator is added only when the base wrote
        // something, so the list never starts with a stray comma. Every later property is then
        // preceded by ", ", which keeps exactly one separator between entries.
        if (base.PrintMembers(builder: builder)) builder.Append(value: ", ");
        builder.Append(value: nameof(TableTableId));
        builder.Append(value: " = ");
        // StringBuilder.Append with a null string appends nothing, so a property left unset by a
        // missing element prints as "TableTableId = " with an empty value rather than failing.
        builder.Append(value: TableTableId);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Order));
        builder.Append(value: " = ");
        builder.Append(value: Order);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Default));
        builder.Append(value: " = ");
        builder.Append(value: Default);
        builder.Append(value: ", ");
        builder.Append(value: nameof(RecordId));
        builder.Append(value: " = ");
        builder.Append(value: RecordId);
        builder.Append(value: ", ");
        builder.Append(value: nameof(DisplaySequence));
        builder.Append(value: " = ");
        builder.Append(value: DisplaySequence);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Reference));
        builder.Append(value: " = ");
        builder.Append(value: Reference);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Persons));
        builder.Append(value: " = ");
        // Nested objects go through Append(object), which uses each object's own ToString; a
        // nested record prints its own braced member list inside this one, and a null reference
        // prints as an empty value.
        builder.Append(value: Persons);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Version));
        builder.Append(value: " = ");
        builder.Append(value: Version);
        builder.Append(value: ", ");
        builder.Append(value: nameof(CardId));
        builder.Append(value: " = ");
        builder.Append(value: CardId);
        builder.Append(value: ", ");
        builder.Append(value: nameof(DeleteCode));
        builder.Append(value: " = ");
        // The delete code is listed like any other string, with no special handling for the
        // IDeleteCode interface the record declares.
        builder.Append(value: DeleteCode);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Fields));
        builder.Append(value: " = ");
        builder.Append(value: Fields);
        builder.Append(value: ", ");
        builder.Append(value: nameof(ShortName));
        builder.Append(value: " = ");
        builder.Append(value: ShortName);
        builder.Append(value: ", ");
        builder.Append(value: nameof(FullName));
        builder.Append(value: " = ");
        builder.Append(value: FullName);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Type));
        builder.Append(value: " = ");
        builder.Append(value: Type);
        builder.Append(value: ", ");
        builder.Append(value: nameof(IsSupplier));
        builder.Append(value: " = ");
        builder.Append(value: IsSupplier);
        builder.Append(value: ", ");
        builder.Append(value: nameof(TitleType));
        builder.Append(value: " = ");
        builder.Append(value: TitleType);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Title));
        builder.Append(value: " = ");
        builder.Append(value: Title);
        builder.Append(value: ", ");
        builder.Append(value: nameof(SalutationTitleType));
        builder.Append(value: " = ");
        builder.Append(value: SalutationTitleType);
        builder.Append(value: ", ");
        builder.Append(value: nameof(SalutationTitle));
        builder.Append(value: " = ");
        builder.Append(value: SalutationTitle);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Description));
        builder.Append(value: " = ");
        builder.Append(value: Description);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Comments));
        builder.Append(value: " = ");
        builder.Append(value: Comments);
        builder.Append(value: ", ");
        builder.Append(value: nameof(ACNType));
        builder.Append(value: " = ");
        builder.Append(value: ACNType);
        builder.Append(value: ", ");
        builder.Append(value: nameof(SoleDirector));
        builder.Append(value: " = ");
        builder.Append(value: SoleDirector);
        builder.Append(value: ", ");
        builder.Append(value: nameof(EmailType1));
        builder.Append(value: " = ");
        builder.Append(value: EmailType1);
        builder.Append(value: ", ");
        builder.Append(value: nameof(EmailType2));
        builder.Append(value: " = ");
        builder.Append(value: EmailType2);
        builder.Append(value: ", ");
        builder.Append(value: nameof(PhoneType1));
        builder.Append(value: " = ");
        builder.Append(value: PhoneType1);
        builder.Append(value: ", ");
        builder.Append(value: nameof(PhoneType2));
        builder.Append(value: " = ");
        builder.Append(value: PhoneType2);
        builder.Append(value: ", ");
        builder.Append(value: nameof(PhoneType3));
        builder.Append(value: " = ");
        builder.Append(value: PhoneType3);
        builder.Append(value: ", ");
        builder.Append(value: nameof(RegOffice));
        builder.Append(value: " = ");
        // The property shares its name with its type, so nameof here yields the property name
        // "RegOffice" and the appended value is the instance's ToString text.
        builder.Append(value: RegOffice);
        builder.Append(value: ", ");
        builder.Append(value: nameof(CompanyTitle));
        builder.Append(value: " = ");
        builder.Append(value: CompanyTitle);
        builder.Append(value: ", ");
        builder.Append(value: nameof(CompanyName));
        builder.Append(value: " = ");
        builder.Append(value: CompanyName);
        builder.Append(value: ", ");
        builder.Append(value: nameof(ACN));
        builder.Append(value: " = ");
        builder.Append(value: ACN);
        builder.Append(value: ", ");
        builder.Append(value: nameof(MarketingConsent));
        builder.Append(value: " = ");
        builder.Append(value: MarketingConsent);
        builder.Append(value: ", ");
        builder.Append(value: nameof(BankAccount));
        builder.Append(value: " = ");
        builder.Append(value: BankAccount);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Addresses));
        builder.Append(value: " = ");
        builder.Append(value: Addresses);
        builder.Append(value: ", ");
        builder.Append(value: nameof(FutureAddresses));
        builder.Append(value: " = ");
        builder.Append(value: FutureAddresses);
        builder.Append(value: ", ");
        builder.Append(value: nameof(WebAddresses));
        builder.Append(value: " = ");
        builder.Append(value: WebAddresses);
        builder.Append(value: ", ");
        builder.Append(value: nameof(PhoneNumbers));
        builder.Append(value: " = ");
        builder.Append(value: PhoneNumbers);
        builder.Append(value: ", ");
        builder.Append(value: nameof(Trustees));
        builder.Append(value: " = ");
        // This member and DocList, the two object-typed properties, print whatever their runtime
        // values render as, so their text depends on what the serializer stored rather than on any
        // type defined for them.
        builder.Append(value: Trustees);
        builder.Append(value: ", ");
        builder.Append(value: nameof(DocList));
        builder.Append(value: " = ");
        builder.Append(value: DocList);
        builder.Append(value: ", ");
        // TradingName is written last and with no trailing separator, so any member added to the
        // record must be appended with its own leading ", " to keep the list format intact.
        builder.Append(value: nameof(TradingName));
        builder.Append(value: " = ");
        builder.Append(value: TradingName);
        // Returns true unconditionally because this override always writes at least its own
        // properties; callers, including ToString above and any derived override that calls this
        // one, use the result to decide whether a separator follows.
        return true;
    }
}
