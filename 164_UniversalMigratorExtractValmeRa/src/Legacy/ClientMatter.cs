using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;
using static UniversalMigrator.Extract.ValmeRa.Strings;
using static UniversalMigrator.Extract.ValmeRa.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>Table containing detailed information for each ClientMatter.</summary>
/// <remarks>This class was automatically generated.</remarks>
internal record ClientMatter : LegacyBase
{
    /// <summary>The unique Id given to each Practice Area.</summary>
    /// <remarks>* Required</remarks>
    public required string PracticeAreaReferenceCode { get; init; }

    /// <summary>The unique Id given to each client.</summary>
    /// <remarks>* Required</remarks>
    public required string ClientReferenceCode { get; init; }

    /// <summary>The unique Id given to each matter.</summary>
    /// <remarks>&lt;b&gt;* Required&lt;/b&gt;</remarks>
    public required string MatterReferenceCode { get; init; }

    /// <summary>The full reference code; e.g. "DOE-ROE/000001.AD"</summary>
    /// <remarks>&lt;b&gt;* Required&lt;/b&gt;&lt;b&gt;* Unique&lt;/b&gt;</remarks>
    public required string ReferenceCode { get; init; }

    /// <summary>The description of the Matter.</summary>
    /// <remarks>* Required</remarks>
    public required string Subject { get; init; }

    /// <summary>The date the Matter was opened.</summary>
    /// <remarks>* Required</remarks>
    public required DateOnly? DateOpened { get; init; }

    /// <summary>The date the Matter was Closed</summary>
    public required DateOnly? DateClosed { get; init; }

    /// <summary>Indicates if the Matter is closed.</summary>
    /// <remarks>0 False 1 True Default = False</remarks>
    public required bool IsClosed { get; init; }

    /// <summary>The Contact Category for the Client.</summary>
    public required string? ContactCategoryId { get; init; }

    /// <summary>The Clients name.</summary>
    public required string? ClientName { get; init; }

    /// <summary>Indicates if the Client is a company.</summary>
    /// <remarks>0 False 1 True Default = False</remarks>
    public required bool IsCompany { get; init; }

    /// <summary>The primary work phone number.</summary>
    public required string PhoneWork_1 { get; init; }

    /// <summary>The extention for the primary phone number.</summary>
    public required string PhoneWork_1_Extension { get; init; }

    /// <summary>The additional work phone number.</summary>
    public required string PhoneWork_2 { get; init; }

    /// <summary>The extention for the additional work phone number.</summary>
    public required string PhoneWork_2_Extension { get; init; }

    /// <summary>The mobile phone number.</summary>
    public required string PhoneMobile { get; init; }

    /// <summary>The home phone number.</summary>
    public required string PhoneHome { get; init; }

    /// <summary>The fax number.</summary>
    public required string PhoneFax { get; init; }

    /// <summary>The email address.</summary>
    public required string Email { get; init; }

    /// <summary>The website address.</summary>
    public required string WebSite { get; init; }

    /// <summary>Specified name of the Attention To person for the office location</summary>
    public required string MainAttentionTo { get; init; }

    /// <summary>Street line for address for the office location</summary>
    public required string MainStreet1 { get; init; }

    /// <summary>Additional Street line for address for the office location</summary>
    public required string MainStreet2 { get; init; }

    /// <summary>Additional Street line for address for the office location</summary>
    public required string MainStreet3 { get; init; }

    /// <summary>City for address for the office location</summary>
    public required string MainRegion { get; init; }

    /// <summary>Specified Postal Code for the office location</summary>
    public required string MainPostalCode { get; init; }

    /// <summary>Specified Country for the office location</summary>
    public required string MainCountry { get; init; }

    /// <summary>Specified name of the Attention To person for the office location</summary>
    public required string BillingAttentionTo { get; init; }

    /// <summary>Street line for address for the office location</summary>
    public required string BillingStreet1 { get; init; }

    /// <summary>Additional Street line for address for the office location</summary>
    public required string BillingStreet2 { get; init; }

    /// <summary>City for address for the office location</summary>
    public required string BillingCity { get; init; }

    /// <summary>Specified State or Province of the office location</summary>
    public required string BillingRegion { get; init; }

    /// <summary>Specified Postal Code for the office location</summary>
    public required string BillingPostalCode { get; init; }

    /// <summary>Specified Country for the office location</summary>
    public required string BillingCountry { get; init; }

    /// <summary>The time keeper Id of the originating attorney.</summary>
    public required string OriginatingAttorneyTimeKeeperId { get; init; }

    /// <summary>The time keeper Id of the managing attorney.</summary>
    public required string ManagingAttorneyTimeKeeperId { get; init; }

    /// <summary>The time keeper Id of the responsible attorney.</summary>
    public required string ResponsibleAttorneyTimeKeeperId { get; init; }

    /// <summary>The time keeper Id of the paralegal.</summary>
    public required string ParalegalTimeKeeperId { get; init; }

    /// <summary>By default the Primary Contact Person is based on the matter Billing&lt;br /&gt;contact automatically created along with the matter; use this&lt;br /&gt;function to specify if a different person is the primary contact.</summary>
    /// <remarks>(Matter) A free-from string for the Primary Contact Person responsible for the matter.</remarks>
    public required string Custom_Matter_PrimaryContactName { get; init; }

    /// <summary>Identify if GST applies to this matter? Default is YES.</summary>
    /// <remarks>(Matter) Default value = Yes (1). Field represents a binary choice (0 = no, 1 = yes).</remarks>
    public required bool Custom_Matter_GSTApplies { get; init; }

    /// <summary>Identify the total estimated value of this matter. (After creating&lt;br /&gt;matter and finding it later - can use this field for searching, grouping, etc.)</summary>
    /// <remarks>(Matter) Provides a value between $0.00 and $9,999,999.99. Field represents a money value.</remarks>
    public required decimal Custom_Matter_EstimatedValue { get; init; }

    /// <summary>Identify the date that related documents stored in the office are to be&lt;br /&gt;destroyed.</summary>
    /// <remarks>(Matter) Provides dates within a range defined by the minimum and maximum dates appropriate to the chosen date format.</remarks>
    public required DateOnly? Custom_Matter_DestructionDate { get; init; }

    /// <summary>Identify the tax province that will be used to calculate taxes for this&lt;br /&gt;client matter.</summary>
    /// <remarks>(Matter) Default is the office default tax location, OR can be changed to&lt;br /&gt;another tax province.</remarks>
    public required (string? ShortName, string? LongName) Custom_Matter_TaxProvince { get; init; }

    /// <summary>Identify the practice area (main category) for the opposing attorney’s matter.</summary>
    /// <remarks>(Opposing Attorney) A 50 character field.</remarks>
    public required string? Custom_Matter_OpposingAttorney_PracticeArea { get; init; }

    /// <summary>Identify the name of the opposing attorney: family and first (last, first).</summary>
    /// <remarks>(Opposing Attorney) This field is 100 characters long.</remarks>
    public required string? Custom_Matter_OpposingAttorney_AttorneyName { get; init; }

    /// <summary>Identify the phone number to use to contact the opposing attorney.</summary>
    /// <remarks>(Opposing Attorney) This field is 22 characters long.</remarks>
    public required string? Custom_Matter_OpposingAttorney_Phone { get; init; }

    /// <summary>Identify a specific extension for the phone number to call the&lt;br /&gt;opposing attorney.</summary>
    /// <remarks>(Opposing Attorney) This field is 22 characters long.</remarks>
    public required string? Custom_Matter_OpposingAttorney_PhoneExtension { get; init; }

    /// <summary>Identify the name of the firm for the opposing attorney in this&lt;br /&gt;matter.</summary>
    /// <remarks>(Opposing Attorney) A free form field.</remarks>
    public required string? Custom_Matter_OpposingAttorney_FirmName { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ReferenceCode, ClientName]);


    static ClientMatter Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(ClientMatterId),
            PracticeAreaReferenceCode = Context.TryParseString(ClientMatterPracticeAreaReferenceCode)!,
            ContactCategoryId = Context.TryParseString(ClientMatterContactCategoryId),
            ClientReferenceCode = Context.TryParseString(ClientMatterClientReferenceCode)!,
            MatterReferenceCode = Context.TryParseString(ClientMatterMatterReferenceCode)!,
            ReferenceCode = Context.TyrParseId(ClientMatterReferenceCode),
            Subject = Context.TryParseString(ClientMatterSubject)!,
            DateOpened = Context.TryParseDateOnly(ClientMatterDateOpened).OldIsNull(DefaultDate),
            DateClosed = Context.TryParseDateOnly(ClientMatterDateClosed).OldIsNull(DefaultDate),
            IsClosed = Context.TryParseBool(ClientMatterIsClosed),
            ClientName = Context.TryParseString(ClientMatterClientName),
            IsCompany = Context.TryParseBool(ClientMatterIsCompany),
            PhoneWork_1 = Context.TryParsePhoneNumber(ClientMatterPhoneWork_1),
            PhoneWork_1_Extension = Context.TryParsePhoneNumber(ClientMatterPhoneWork_1_Extension),
            PhoneWork_2 = Context.TryParsePhoneNumber(ClientMatterPhoneWork_2),
            PhoneWork_2_Extension = Context.TryParsePhoneNumber(ClientMatterPhoneWork_2_Extension),
            PhoneMobile = Context.TryParsePhoneNumber(ClientMatterPhoneMobile),
            PhoneHome = Context.TryParsePhoneNumber(ClientMatterPhoneHome),
            PhoneFax = Context.TryParsePhoneNumber(ClientMatterPhoneFax),
            Email = Context.TryParseString(ClientMatterEmail),
            WebSite = Context.TryParseString(ClientMatterWebSite),
            MainAttentionTo = Context.TryParseString(ClientMatterMainAttentionTo),
            MainStreet1 = Context.TryParseString(ClientMatterMainStreet1),
            MainStreet2 = Context.TryParseString(ClientMatterMainStreet2),
            MainStreet3 = Context.TryParseString(ClientMatterMainStreet3),
            MainRegion = Context.TryParseString(ClientMatterMainRegion),
            MainPostalCode = Context.TryParseString(ClientMatterMainPostalCode),
            MainCountry = Context.TryParseString(ClientMatterMainCountry),
            BillingAttentionTo = Context.TryParseString(ClientMatterBillingAttentionTo),
            BillingStreet1 = Context.TryParseString(ClientMatterBillingStreet1),
            BillingStreet2 = Context.TryParseString(ClientMatterBillingStreet2),
            BillingCity = Context.TryParseString(ClientMatterBillingCity),
            BillingRegion = Context.TryParseString(ClientMatterBillingRegion),
            BillingPostalCode = Context.TryParseString(ClientMatterBillingPostalCode),
            BillingCountry = Context.TryParseString(ClientMatterBillingCountry),
            OriginatingAttorneyTimeKeeperId = Context.TyrParseId(ClientMatterOriginatingAttorneyTimeKeeperId),
            ManagingAttorneyTimeKeeperId = Context.TyrParseId(ClientMatterManagingAttorneyTimeKeeperId),
            ResponsibleAttorneyTimeKeeperId = Context.TyrParseId(ClientMatterResponsibleAttorneyTimeKeeperId),
            ParalegalTimeKeeperId = Context.TyrParseId(ClientMatterParalegalTimeKeeperId),
            Custom_Matter_PrimaryContactName = Context.TryParseString(ClientMatterCustom_Matter_PrimaryContactName),
            Custom_Matter_GSTApplies = Context.TryParseBoolYN(ClientMatterCustom_Matter_GSTApplies),
            Custom_Matter_EstimatedValue = Context.TryParseDecimal(ClientMatterCustom_Matter_EstimatedValue),
            Custom_Matter_DestructionDate = Context.ESIParseDate(ClientMatterCustom_Matter_DestructionDate),
            Custom_Matter_TaxProvince = new(
                Context.TryParseString(ClientMatterCustom_Matter_TaxProvinceShortName),
                Context.TryParseString(ClientMatterCustom_Matter_TaxProvinceLongName)
            ),
            Custom_Matter_OpposingAttorney_PracticeArea = Context.TryParseString(ClientMatterCustom_Matter_OpposingAttorney_PracticeArea),
            Custom_Matter_OpposingAttorney_AttorneyName = Context.TryParseString(ClientMatterCustom_Matter_OpposingAttorney_AttorneyName),
            Custom_Matter_OpposingAttorney_Phone = Context.TryParseString(ClientMatterCustom_Matter_OpposingAttorney_Phone),
            Custom_Matter_OpposingAttorney_PhoneExtension = Context.TryParseString(ClientMatterCustom_Matter_OpposingAttorney_PhoneExtension),
            Custom_Matter_OpposingAttorney_FirmName = Context.TryParseString(ClientMatterCustom_Matter_OpposingAttorney_FirmName),
        };

    /// <summary>List all <see cref="ClientMatter"/>.</summary>
    /// <param name="ConnectionString">Connection string to the database.</param>
    /// <param name="ConnectionType">Type of connection to the database.</param>
    /// <param name="Token">Token to cancel the operation at any time.</param>
    /// <returns>List all <see cref="ClientMatter"/>.</returns>
    /// <remarks>This class was automatically generated.</remarks>
    public static IAsyncEnumerable<ClientMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The list query is a constant from Strings. Its selected column names must match the
        // names Parser reads, or those reads will not find their columns.
        var query = ClientMatterListQuery;
        // This method does no database work itself. Connecting, running the query and calling
        // Parser for each row all happen inside LegacyParser.ListAsync, and the cancellation token
        // is passed straight through to it.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
