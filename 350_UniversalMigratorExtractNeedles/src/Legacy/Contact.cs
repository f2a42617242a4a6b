/*
 * Maps each row of the Get.ItemsHistory.Sql query into an immutable Contact record keyed by the
 * pair of its item id and location id. ListAsync passes that query and the private Parser to
 * LegacyParser.ListAsync as the row mapper, and the resulting records come back as an asynchronous
 * sequence. Every property is required and init-only, so Parser's object initializer is the one
 * place in this file that fills them, and any new property must be added there too. ToString and
 * PrintMembers replace the record's generated text with a fixed member order.
 * GetDebuggerDisplayBuilder adds the full name to the base debugger display.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// The base record's key type is the (ItemId, LocationId) tuple. Parser sets Id from the same two
/// values it stores in ItemId and LocationId, so the key and these properties agree for every
/// parsed row.
/// </summary>
internal record Contact : LegacyRecord<(long ItemId, long LocationId)>
{
    /// <summary>
    /// Parsed from the ID column with TryParseLong and used as the first half of the composite Id.
    /// </summary>
    public required long ItemId
    {
        get;
        init;
    }

    /// <summary>
    /// Parsed from the LocationID column and used as the second half of Id, so rows with the same
    /// item but different locations get distinct keys.
    /// </summary>
    public required long LocationId
    {
        get;
        init;
    }

    public required string? Staff_Created
    {
        get;
        init;
    }

    public required string? Staff_Modified
    {
        get;
        init;
    }

    /// <summary>
    /// Read through TryParseDateTime and then OldIsNull, the same chain used for
    /// Date_Modified_Local. The value is null whenever that chain yields none.
    /// </summary>
    public required DateTime? Date_Created_Local
    {
        get;
        init;
    }

    public required DateTime? Date_Modified_Local
    {
        get;
        init;
    }

    /// <summary>
    /// True only when the IsOrganization column's text equals IsOrganizationValues.Yes; any other
    /// text gives false.
    /// </summary>
    public required Boolean IsCompany
    {
        get;
        init;
    }

    /// <summary>
    /// FullName and Last_Long_Name are both read from the Name column, so after parsing they hold
    /// the same text.
    /// </summary>
    public required String? FullName
    {
        get;
        init;
    }

    public required String? First_Name
    {
        get;
        init;
    }

    public required String? Last_Long_Name
    {
        get;
        init;
    }

    public required String? Prefix
    {
        get;
        init;
    }

    public required String? Suffix
    {
        get;
        init;
    }

    /// <summary>
    /// Filled from the Middlenames column as it is read. Nothing in this file shortens it to one
    /// letter.
    /// </summary>
    public required String? MiddleInitial
    {
        get;
        init;
    }

    public required String? AKA_First
    {
        get;
        init;
    }

    public required String? AKA_Last
    {
        get;
        init;
    }

    public required String? AKA_Full
    {
        get;
        init;
    }

    public required String? SSN_Number
    {
        get;
        init;
    }

    /// <summary>
    /// Read from the TaxResidence column.
    /// </summary>
    public required String? TIN_Number
    {
        get;
        init;
    }

    /// <summary>
    /// Read through TryParseDateOnly and then OldIsNull, the same chain used for Date_Of_Death.
    /// </summary>
    public required DateOnly? Date_Of_Birth
    {
        get;
        init;
    }

    public required DateOnly? Date_Of_Death
    {
        get;
        init;
    }

    /// <summary>
    /// Read with TryParseBoolYN from the IsDeceased column. Parser sets it independently of
    /// Date_Of_Death and does not derive one from the other.
    /// </summary>
    public required Boolean IsDeceased
    {
        get;
        init;
    }

    public required String? Gender
    {
        get;
        init;
    }

    public required String? Race
    {
        get;
        init;
    }

    public required String? BarNumber
    {
        get;
        init;
    }

    public required String? Home_Phone
    {
        get;
        init;
    }

    public required String? Home_Ext
    {
        get;
        init;
    }

    public required String? Work_Phone
    {
        get;
        init;
    }

    public required String? Work_Ext
    {
        get;
        init;
    }

    public required String? Fax_Number
    {
        get;
        init;
    }

    public required String? Fax_Ext
    {
        get;
        init;
    }

    /// <summary>
    /// Car_Phone and Car_Ext are read from the MobilePhone and MobilePhoneExt columns.
    /// </summary>
    public required String? Car_Phone
    {
        get;
        init;
    }

    public required String? Car_Ext
    {
        get;
        init;
    }

    public required String? Beeper_Number
    {
        get;
        init;
    }

    public required String? Beeper_Ext
    {
        get;
        init;
    }

    /// <summary>
    /// Other1 through Other5 phones and extensions map in order to the Phone1 to Phone5 columns and
    /// their Ext columns.
    /// </summary>
    public required String? Other1_Phone
    {
        get;
        init;
    }

    public required String? Other1_Ext
    {
        get;
        init;
    }

    public required String? Other2_Phone
    {
        get;
        init;
    }

    public required String? Other2_Ext
    {
        get;
        init;
    }

    public required String? Other3_Phone
    {
        get;
        init;
    }

    public required String? Other3_Ext
    {
        get;
        init;
    }

    public required String? Other4_Phone
    {
        get;
        init;
    }

    public required String? Other4_Ext
    {
        get;
        init;
    }

    public required String? Other5_Phone
    {
        get;
        init;
    }

    public required String? Other5_Ext
    {
        get;
        init;
    }

    /// <summary>
    /// The three email properties come from EmailAddress, EmailAddress2 and EmailAddress3, and
    /// Website1 to Website3 come from WebPage, WebPage2 and WebPage3, in that order.
    /// </summary>
    public required String? Email_Primary
    {
        get;
        init;
    }

    public required String? Email_Work
    {
        get;
        init;
    }

    public required String? Email_Other
    {
        get;
        init;
    }

    public required String? Website1
    {
        get;
        init;
    }

    public required String? Website2
    {
        get;
        init;
    }

    public required String? Website3
    {
        get;
        init;
    }


    /// <summary>
    /// Lets the base record build its display first, then adds FullName to the builder's Data, so
    /// the debugger shows the base text followed by the name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(FullName);
    }


    /// <summary>
    /// The row mapper handed to LegacyParser.ListAsync. It reads each column by its
    /// Get.ItemsHistory identifier and builds one Contact. Every value goes through a TryParse
    /// helper of the context, so that helper decides what an absent or malformed cell becomes.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        // Parsed once and reused for both Id and ItemId, so the key and the property cannot
        // diverge; locationID is handled the same way.
        var item = Context.TryParseLong(Get.ItemsHistory.ID);
        var locationID = Context.TryParseLong(Get.ItemsHistory.LocationID);

        // Every required property must appear in this initializer, or the compiler rejects the
        // code.
        return new Contact
        {
            Id         = (item, locationID),
            ItemId     = item,
            LocationId = locationID,

            Date_Created_Local  = Context.TryParseDateTime(Get.ItemsHistory.DateCreated).OldIsNull(),
            Date_Modified_Local = Context.TryParseDateTime(Get.ItemsHistory.DateModified).OldIsNull(),
            Staff_Created       = Context.TryParseString(Get.ItemsHistory.StaffCreated),
            Staff_Modified      = Context.TryParseString(Get.ItemsHistory.StaffModified),
            IsCompany           = Context.TryParseText(Get.ItemsHistory.IsOrganization).Equals(Get.ItemsHistory.IsOrganizationValues.Yes),
            First_Name          = Context.TryParseString(Get.ItemsHistory.Firstname),
            Last_Long_Name      = Context.TryParseString(Get.ItemsHistory.Name),
            FullName            = Context.TryParseString(Get.ItemsHistory.Name),
            Prefix              = Context.TryParseString(Get.ItemsHistory.Prefix),
            Suffix              = Context.TryParseString(Get.ItemsHistory.Suffix),
            MiddleInitial       = Context.TryParseString(Get.ItemsHistory.Middlenames),
            AKA_First           = Context.TryParseString(Get.ItemsHistory.AKAFirstname),
            AKA_Last            = Context.TryParseString(Get.ItemsHistory.AKALastname),
            AKA_Full            = Context.TryParseString(Get.ItemsHistory.AKAName),
            Home_Phone          = Context.TryParseString(Get.ItemsHistory.HomePhone),
            Home_Ext            = Context.TryParseString(Get.ItemsHistory.HomePhoneExt),
            Work_Phone          = Context.TryParseString(Get.ItemsHistory.WorkPhone),
            Work_Ext            = Context.TryParseString(Get.ItemsHistory.WorkPhoneExt),
            Fax_Number          = Context.TryParseString(Get.ItemsHistory.FaxNumber),
            Fax_Ext             = Context.TryParseString(Get.ItemsHistory.FaxNumberExt),
            Beeper_Number       = Context.TryParseString(Get.ItemsHistory.Beeper),
            Beeper_Ext          = Context.TryParseString(Get.ItemsHistory.BeeperExt),
            Car_Phone           = Context.TryParseString(Get.ItemsHistory.MobilePhone),
            Car_Ext             = Context.TryParseString(Get.ItemsHistory.MobilePhoneExt),
            Other1_Phone        = Context.TryParseString(Get.ItemsHistory.Phone1),
            Other1_Ext          = Context.TryParseString(Get.ItemsHistory.Phone1Ext),
            Other2_Phone        = Context.TryParseString(Get.ItemsHistory.Phone2),
            Other2_Ext          = Context.TryParseString(Get.ItemsHistory.Phone2Ext),
            Other3_Phone        = Context.TryParseString(Get.ItemsHistory.Phone3),
            Other3_Ext          = Context.TryParseString(Get.ItemsHistory.Phone3Ext),
            Other4_Phone        = Context.TryParseString(Get.ItemsHistory.Phone4),
            Other4_Ext          = Context.TryParseString(Get.ItemsHistory.Phone4Ext),
            Other5_Phone        = Context.TryParseString(Get.ItemsHistory.Phone5),
            Other5_Ext          = Context.TryParseString(Get.ItemsHistory.Phone5Ext),
            Email_Primary       = Context.TryParseString(Get.ItemsHistory.EmailAddress),
            Email_Work          = Context.TryParseString(Get.ItemsHistory.EmailAddress2),
            Email_Other         = Context.TryParseString(Get.ItemsHistory.EmailAddress3),
            Website1            = Context.TryParseString(Get.ItemsHistory.WebPage),
            Website2            = Context.TryParseString(Get.ItemsHistory.WebPage2),
            Website3            = Context.TryParseString(Get.ItemsHistory.WebPage3),
            SSN_Number          = Context.TryParseString(Get.ItemsHistory.SocialSecurityNumber),
            TIN_Number          = Context.TryParseString(Get.ItemsHistory.TaxResidence),
            Date_Of_Birth       = Context.TryParseDateOnly(Get.ItemsHistory.DateOfBirth).OldIsNull(),
            Date_Of_Death       = Context.TryParseDateOnly(Get.ItemsHistory.DateOfDeath).OldIsNull(),
            IsDeceased          = Context.TryParseBoolYN(Get.ItemsHistory.IsDeceased),
            Gender              = Context.TryParseString(Get.ItemsHistory.Sex),
            Race                = Context.TryParseString(Get.ItemsHistory.Race),
            BarNumber           = Context.TryParseString(Get.ItemsHistory.BarNumber)
        };
    }


    /// <summary>
    /// Connection details, Parser and the token pass straight to LegacyParser.ListAsync, which
    /// performs the reading.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(String  ConnectionString,
                                                      DatabaseConnectionType ConnectionType,
                                                      CancellationToken      Token = default)
    {
        // Uses the SQL held by Get.ItemsHistory, whose column identifiers Parser reads. The query
        // and Parser must therefore change together.
        var query = Get.ItemsHistory.Sql;

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      query,
                                      Token);
    }


    /// <summary>
    /// Produces the same shape as the record's generated ToString: type name, braces and members.
    /// For ItemId 5 and LocationId 2 with nothing printed by the base, the text starts "Contact {
    /// ItemId = 5, LocationId = 2, Staff_Created = ," and ends with " }".
    /// </summary>
    public override String ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(Contact));
        builder.Append(" { ");

        // Adds the space before the closing brace only when members were printed. PrintMembers
        // below always returns true, so here the space is always present.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Writes base members first, then this record's properties in a fixed order that differs from
    /// declaration order. For example, BarNumber is followed by Home_Phone, and Car_Phone comes
    /// before Beeper_Number.
    /// </summary>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // Writes the comma separator only if the base printed something, so no leading ", "
        // appears when it printed nothing.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(ItemId)} = ");
        builder.Append(ItemId.ToString());

        builder.Append($", {nameof(LocationId)} = ");
        builder.Append(LocationId.ToString());

        builder.Append($", {nameof(Staff_Created)} = ");
        // Appending a null string adds nothing, which leaves "Staff_Created = " followed directly
        // by the next comma. Every nullable string below behaves the same way.
        builder.Append(Staff_Created);

        builder.Append($", {nameof(Staff_Modified)} = ");
        builder.Append(Staff_Modified);

        builder.Append($", {nameof(Date_Created_Local)} = ");
        // Calling ToString on a nullable with no value returns an empty string, so a missing date
        // prints nothing after the equals sign.
        builder.Append(Date_Created_Local.ToString());

        builder.Append($", {nameof(Date_Modified_Local)} = ");
        builder.Append(Date_Modified_Local.ToString());

        builder.Append($", {nameof(IsCompany)} = ");
        builder.Append(IsCompany.ToString());

        builder.Append($", {nameof(FullName)} = ");
        builder.Append(FullName);

        builder.Append($", {nameof(First_Name)} = ");
        builder.Append(First_Name);

        builder.Append($", {nameof(Last_Long_Name)} = ");
        builder.Append(Last_Long_Name);

        builder.Append($", {nameof(Prefix)} = ");
        builder.Append(Prefix);

        builder.Append($", {nameof(Suffix)} = ");
        builder.Append(Suffix);

        builder.Append($", {nameof(MiddleInitial)} = ");
        builder.Append(MiddleInitial);

        builder.Append($", {nameof(AKA_First)} = ");
        builder.Append(AKA_First);

        builder.Append($", {nameof(AKA_Last)} = ");
        builder.Append(AKA_Last);

        builder.Append($", {nameof(AKA_Full)} = ");
        builder.Append(AKA_Full);

        builder.Append($", {nameof(SSN_Number)} = ");
        builder.Append(SSN_Number);

        builder.Append($", {nameof(TIN_Number)} = ");
        builder.Append(TIN_Number);

        builder.Append($", {nameof(Date_Of_Birth)} = ");
        builder.Append(Date_Of_Birth.ToString());

        builder.Append($", {nameof(Date_Of_Death)} = ");
        builder.Append(Date_Of_Death.ToString());

        builder.Append($", {nameof(IsDeceased)} = ");
        builder.Append(IsDeceased.ToString());

        builder.Append($", {nameof(Gender)} = ");
        builder.Append(Gender);

        builder.Append($", {nameof(Race)} = ");
        builder.Append(Race);

        builder.Append($", {nameof(BarNumber)} = ");
        builder.Append(BarNumber);

        builder.Append($", {nameof(Home_Phone)} = ");
        builder.Append(Home_Phone);

        builder.Append($", {nameof(Home_Ext)} = ");
        builder.Append(Home_Ext);

        builder.Append($", {nameof(Work_Phone)} = ");
        builder.Append(Work_Phone);

        builder.Append($", {nameof(Work_Ext)} = ");
        builder.Append(Work_Ext);

        builder.Append($", {nameof(Fax_Number)} = ");
        builder.Append(Fax_Number);

        builder.Append($", {nameof(Fax_Ext)} = ");
        builder.Append(Fax_Ext);

        builder.Append($", {nameof(Car_Phone)} = ");
        builder.Append(Car_Phone);

        builder.Append($", {nameof(Car_Ext)} = ");
        builder.Append(Car_Ext);

        builder.Append($", {nameof(Beeper_Number)} = ");
        builder.Append(Beeper_Number);

        builder.Append($", {nameof(Beeper_Ext)} = ");
        builder.Append(Beeper_Ext);

        builder.Append($", {nameof(Other1_Phone)} = ");
        builder.Append(Other1_Phone);

        builder.Append($", {nameof(Other1_Ext)} = ");
        builder.Append(Other1_Ext);

        builder.Append($", {nameof(Other2_Phone)} = ");
        builder.Append(Other2_Phone);

        builder.Append($", {nameof(Other2_Ext)} = ");
        builder.Append(Other2_Ext);

        builder.Append($", {nameof(Other3_Phone)} = ");
        builder.Append(Other3_Phone);

        builder.Append($", {nameof(Other3_Ext)} = ");
        builder.Append(Other3_Ext);

        builder.Append($", {nameof(Other4_Phone)} = ");
        builder.Append(Other4_Phone);

        builder.Append($", {nameof(Other4_Ext)} = ");
        builder.Append(Other4_Ext);

        builder.Append($", {nameof(Other5_Phone)} = ");
        builder.Append(Other5_Phone);

        builder.Append($", {nameof(Other5_Ext)} = ");
        builder.Append(Other5_Ext);

        builder.Append($", {nameof(Email_Primary)} = ");
        builder.Append(Email_Primary);

        builder.Append($", {nameof(Email_Work)} = ");
        builder.Append(Email_Work);

        builder.Append($", {nameof(Email_Other)} = ");
        builder.Append(Email_Other);

        builder.Append($", {nameof(Website1)} = ");
        builder.Append(Website1);

        builder.Append($", {nameof(Website2)} = ");
        builder.Append(Website2);

        builder.Append($", {nameof(Website3)} = ");
        builder.Append(Website3);

        // Always true because every member above is written unconditionally. ToString relies on
        // this result to add its trailing space.
        return true;
    }
}
