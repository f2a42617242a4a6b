/*
 * Defines one contact record loaded from a legacy source database and the code that lists those
 * records. ListAsync gets a query text and passes it to LegacyParser.ListAsync. It also passes the
 * connection string, the connection type, the cancellation token and the private Parser method,
 * and LegacyParser.ListAsync yields the Contact sequence. Parser builds each Contact from a
 * DataReaderParserContext by calling that context's typed TryParse methods, one call per property.
 * No state is shared between calls, and every property is set once, in Parser's object
 * initializer.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

/// <summary>
/// As a record, Contact has compiler-generated value equality: two instances are equal only when
/// every property matches, inherited ones included. So adding a property also changes which
/// contacts count as duplicates.
/// </summary>
internal record Contact : LegacyRecord<long>
{
    /// <summary>
    /// Every property is required and init-only, so an object initializer that leaves one out does
    /// not compile. Any new property must also get an assignment in Parser.
    /// </summary>
    public required string RpKey { get; init; }
    /// <summary>
    /// IsCompany is read with TryParseBool instead of TryParseString. Besides the inherited Id, it
    /// and DateOfBirth are the only non-string values on the record.
    /// </summary>
    public required bool IsCompany { get; init; }
    public required string Prefix { get; init; }
    public required string FullName { get; init; }
    public required string FirstName { get; init; }
    public required string LastName { get; init; }
    public required string ContactType { get; init; }
    public required string Organization { get; init; }
    /// <summary>
    /// Address0 has a County and no Country, while Address1 and Address2 have a Country and no
    /// County. The Alt1 and Alt2 addresses keep only a location, one street line, city, state and
    /// zip.
    /// </summary>
    public required string Address0_Line1 { get; init; }
    public required string Address0_Line2 { get; init; }
    public required string Address0_Line3 { get; init; }
    public required string Address0_City { get; init; }
    public required string Address0_County { get; init; }
    /// <summary>
    /// Parser refers to this property by this exact spelling, so renaming it means renaming the
    /// assignment there as well.
    /// </summary>
    public required string Addres0_State { get; init; }
    public required string Address0_Zip { get; init; }
    public required string Address1_Line1 { get; init; }
    public required string Address1_Line2 { get; init; }
    public required string Address1_Line3 { get; init; }
    public required string Address1_City { get; init; }
    public required string Address1_State { get; init; }
    public required string Address1_Zip { get; init; }
    public required string Address1_Country { get; init; }
    public required string Address2_Line1 { get; init; }
    public required string Address2_Line2 { get; init; }
    public required string Address2_Line3 { get; init; }
    public required string Address2_City { get; init; }
    public required string Address2_State { get; init; }
    public required string Address2_Zip { get; init; }
    public required string Address2_Country { get; init; }
    public required string Address_Alt1_Location { get; init; }
    public required string Address_Alt1_Line1 { get; init; }
    public required string Address_Alt1_City { get; init; }
    public required string Address_Alt1_State { get; init; }
    public required string Address_Alt1_Zip { get; init; }
    public required string Address_Alt2_Location { get; init; }
    public required string Address_Alt2_Line1 { get; init; }
    public required string Address_Alt2_City { get; init; }
    public required string Address_Alt2_State { get; init; }
    public required string Address_Alt2_Zip { get; init; }
    /// <summary>
    /// Each kind of phone number has its own property, so a number stored under two kinds appears
    /// twice. Nothing in this record merges or deduplicates them.
    /// </summary>
    public required string PhoneWork1 { get; init; }
    public required string PhoneWork1Ext { get; init; }
    public required string PhoneWorkFax { get; init; }
    public required string PhoneWork2 { get; init; }
    public required string PhoneHome1 { get; init; }
    public required string PhoneMobile { get; init; }
    public required string PhoneAssistant { get; init; }
    public required string PhoneCallback { get; init; }
    public required string PhoneCarPhone { get; init; }
    public required string PhoneCompany { get; init; }
    public required string PhoneHome2 { get; init; }
    public required string PhoneHomeFax { get; init; }
    public required string PhoneISDN { get; init; }
    public required string PhoneOther { get; init; }
    public required string PhoneFaxOther { get; init; }
    public required string PhonePager { get; init; }
    public required string PhonePrimary { get; init; }
    public required string PhoneRadio { get; init; }
    public required string PhoneTelex { get; init; }
    public required string PhoneTTY { get; init; }
    public required string PhoneCell { get; init; }
    public required string PhoneFax { get; init; }
    /// <summary>
    /// Unlike the fixed-purpose phone properties, the four numbered slots each pair a value with
    /// its own label string. Any code that reads them needs both halves of a pair to know what the
    /// number is.
    /// </summary>
    public required string Phone1_Value { get; init; }
    public required string Phone1_Label { get; init; }
    public required string Phone2_Value { get; init; }
    public required string Phone2_Label { get; init; }
    public required string Phone3_Value { get; init; }
    public required string Phone3_Label { get; init; }
    public required string Phone4_Value { get; init; }
    public required string Phone4_Label { get; init; }
    /// <summary>
    /// The five email slots are kept as separate strings indexed from 0 to 4, with no primary
    /// marker of their own.
    /// </summary>
    public required string Email0 { get; init; }
    public required string Email1 { get; init; }
    public required string Email2 { get; init; }
    public required string Email3 { get; init; }
    public required string Email4 { get; init; }
    public required string Website { get; init; }
    public required string Comment { get; init; }
    /// <summary>
    /// DateOfBirth is nullable, but because it is required it must still be assigned explicitly.
    /// Parser is the only place where the TryParse result is passed through OldIsNull(default)
    /// before assignment, so this value takes a different path from every other property.
    /// </summary>
    public required DateOnly? DateOfBirth { get; init; }
    public required string Gender { get; init; }
    public required string IntegrationId { get; init; }

    /// <summary>
    /// Builds the debugger display on top of the base class's builder: FullName is added to the
    /// Data part and Id to the Postfix part. Changing either chain call changes how contacts look
    /// in the debugger, not their data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Postfix.Add(Id);

    /// <summary>
    /// Builds one Contact from the context. Id comes from TryParseLong, IsCompany from
    /// TryParseBool, and every string from TryParseString with true as its second argument. The
    /// assignments do not follow the declaration order: for example, FullName is assigned after
    /// LastName, and the Alt addresses before Address1. Because the method is private and the
    /// record is not partial, it is reachable only as the delegate that ListAsync hands to
    /// LegacyParser.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(a.aq.vs()),
            RpKey = Context.TryParseString(a.aq.aam(), true),
            IsCompany = Context.TryParseBool(a.aq.aan()),
            Prefix = Context.TryParseString(a.aq.aao(), true),
            FirstName = Context.TryParseString(a.aq.aap(), true),
            LastName = Context.TryParseString(a.aq.aaq(), true),
            FullName = Context.TryParseString(a.aq.aar(), true),
            Organization = Context.TryParseString(a.aq.aas(), true),
            ContactType = Context.TryParseString(a.aq.aat(), true),
            Address0_Line1 = Context.TryParseString(a.aq.aau(), true),
            Address0_Line2 = Context.TryParseString(a.aq.aav(), true),
            Address0_Line3 = Context.TryParseString(a.aq.aaw(), true),
            Address0_County = Context.TryParseString(a.aq.aax(), true),
            Address0_City = Context.TryParseString(a.aq.aay(), true),
            Addres0_State = Context.TryParseString(a.aq.aaz(), true),
            Address0_Zip = Context.TryParseString(a.aq.aba(), true),

            Address_Alt1_Location = Context.TryParseString(a.aq.abb(), true),
            Address_Alt1_Line1 = Context.TryParseString(a.aq.abc(), true),
            Address_Alt1_City = Context.TryParseString(a.aq.abd(), true),
            Address_Alt1_State = Context.TryParseString(a.aq.abe(), true),
            Address_Alt1_Zip = Context.TryParseString(a.aq.abf(), true),

            Address_Alt2_Location = Context.TryParseString(a.aq.abg(), true),
            Address_Alt2_Line1 = Context.TryParseString(a.aq.abh(), true),
            Address_Alt2_City = Context.TryParseString(a.aq.abi(), true),
            Address_Alt2_State = Context.TryParseString(a.aq.abj(), true),
            Address_Alt2_Zip = Context.TryParseString(a.aq.abk(), true),
            Address1_Line1 = Context.TryParseString(a.aq.abl(), true),
            Address1_Line2 = Context.TryParseString(a.aq.abm(), true),
            Address1_Line3 = Context.TryParseString(a.aq.abn(), true),
            Address1_City = Context.TryParseString(a.aq.abo(), true),
            Address1_State = Context.TryParseString(a.aq.abp(), true),
            Address1_Zip = Context.TryParseString(a.aq.abq(), true),
            Address1_Country = Context.TryParseString(a.aq.abr(), true),
            Address2_Line1 = Context.TryParseString(a.aq.abs(), true),
            Address2_Line2 = Context.TryParseString(a.aq.abt(), true),
            Address2_Line3 = Context.TryParseString(a.aq.abu(), true),
            Address2_City = Context.TryParseString(a.aq.abv(), true),
            Address2_State = Context.TryParseString(a.aq.abw(), true),
            Address2_Zip = Context.TryParseString(a.aq.abx(), true),
            Address2_Country = Context.TryParseString(a.aq.aby(), true),
            PhoneWork1 = Context.TryParseString(a.aq.abz(), true),
            PhoneWork1Ext = Context.TryParseString(a.aq.aca(), true),
            PhoneWorkFax = Context.TryParseString(a.aq.acb(), true),
            PhoneHome1 = Context.TryParseString(a.aq.acc(), true),
            PhoneMobile = Context.TryParseString(a.aq.acd(), true),
            Phone1_Value = Context.TryParseString(a.aq.ace(), true),
            Phone1_Label = Context.TryParseString(a.aq.acf(), true),
            Phone2_Value = Context.TryParseString(a.aq.acg(), true),
            Phone2_Label = Context.TryParseString(a.aq.ach(), true),
            Phone3_Value = Context.TryParseString(a.aq.aci(), true),
            Phone3_Label = Context.TryParseString(a.aq.acj(), true),
            Phone4_Value = Context.TryParseString(a.aq.ack(), true),
            Phone4_Label = Context.TryParseString(a.aq.acl(), true),
            PhoneAssistant = Context.TryParseString(a.aq.acm(), true),
            PhoneWork2 = Context.TryParseString(a.aq.acn(), true),
            PhoneCallback = Context.TryParseString(a.aq.aco(), true),
            PhoneCarPhone = Context.TryParseString(a.aq.acp(), true),
            PhoneCompany = Context.TryParseString(a.aq.acq(), true),
            PhoneHome2 = Context.TryParseString(a.aq.acr(), true),
            PhoneHomeFax = Context.TryParseString(a.aq.acs(), true),
            PhoneISDN = Context.TryParseString(a.aq.act(), true),
            PhoneOther = Context.TryParseString(a.aq.acu(), true),
            PhoneFaxOther = Context.TryParseString(a.aq.acv(), true),
            PhonePager = Context.TryParseString(a.aq.acw(), true),
            PhonePrimary = Context.TryParseString(a.aq.acx(), true),
            PhoneRadio = Context.TryParseString(a.aq.acy(), true),
            PhoneTelex = Context.TryParseString(a.aq.acz(), true),
            PhoneTTY = Context.TryParseString(a.aq.ada(), true),
            PhoneCell = Context.TryParseString(a.aq.adb(), true),
            PhoneFax = Context.TryParseString(a.aq.adc(), true),
            Email0 = Context.TryParseString(a.aq.ade(), true),
            Email1 = Context.TryParseString(a.aq.adf(), true),
            Email2 = Context.TryParseString(a.aq.adg(), true),
            Email3 = Context.TryParseString(a.aq.adh(), true),
            Email4 = Context.TryParseString(a.aq.adi(), true),
            Website = Context.TryParseString(a.aq.adj(), true),
            Comment = Context.TryParseString(a.aq.adk(), true),
            DateOfBirth = Context.TryParseDateOnly(a.aq.adl()).OldIsNull(default),
            Gender = Context.TryParseString(a.aq.adm(), true),
            IntegrationId = Context.TryParseString(a.aq.adn(), true)
        };

    /// <summary>
    /// Returns the contacts found through the given connection. Token is passed on unchanged and
    /// defaults to CancellationToken.None, so a caller that omits it cannot cancel the listing
    /// through this argument.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text is fetched at call time and passed on as it is. This method adds no
        // filter or parameters of its own.
        var Query = a.aq.ado();

        // Parser is passed as a method group, so LegacyParser can build each Contact without
        // Parser being exposed. Producing the async sequence and handling cancellation are left to
        // LegacyParser.ListAsync.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
