/*
 * Reads timekeepers from the legacy User table and turns each row into a TimeKeeper record.
 * ListAsync selects the table's columns, renaming USER_ID to ID, and passes the SQL with the
 * private Parser to LegacyParser.ListAsync. Parser then reads a small set of those columns by
 * name. TimeKeeperPositions maps the single-letter User_Type code onto the TimeKeeperPosition
 * enum. The debugger display adds the name and email to what the base display shows.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;

using UniversalMigrator.Extract.ValmeRa.Legacy.Order;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/* 
    General classes for Parsing
*/
internal static class TimeKeeperPositions
{
    /// <summary>
    /// Upper-cases the input first, so "p" and "P" both give Unknown_P. Any other value falls to
    /// Unknown, including an empty string or a longer code such as "PA". A null Input throws
    /// NullReferenceException at ToUpperInvariant, so callers must pass a string.
    /// </summary>
    public static TimeKeeperPosition Parse(string Input)

        => Input.ToUpperInvariant() switch
        {
            "A" => TimeKeeperPosition.Unknown_A,
            "C" => TimeKeeperPosition.Unknown_C,
            "L" => TimeKeeperPosition.Unknown_L,
            "P" => TimeKeeperPosition.Unknown_P,
            "S" => TimeKeeperPosition.Unknown_S,

            _ => TimeKeeperPosition.Unknown,
        };
}



/* 
    Tables
*/
internal record TimeKeeper : LegacyBase
{ 
    /// <summary>
    /// Filled from ActiveEntry through the context's IsActive helper rather than TryParseBool.
    /// </summary>
    public required bool IsActive { get; init; }
    /// <summary>
    /// Taken from the HideUser column, so a user hidden in the source is recorded here as deleted.
    /// </summary>
    public required bool IsDeleted { get; init; }
    /// <summary>
    /// Read from Reference_Code through the context's ReferenceCode helper instead of
    /// TryParseString.
    /// </summary>
    public required string ReferenceCode { get; init; }
    public required string Department { get; init; }
    /// <summary>
    /// Derived from the User_Type text by TimeKeeperPositions.Parse.
    /// </summary>
    public required TimeKeeperPosition TimeKeeperPosition { get; init; }
    public required string Initials { get; init; }
    public required string FirstName { get; init; }
    public required string LastName { get; init; }
    public required string Email { get; init; }
    /// <summary>
    /// Non-nullable, unlike the rate on TimeEntry; filled from the BillRate column.
    /// </summary>
    public required decimal BillRate { get; init; }
    /// <summary>
    /// Filled from the Cost_Rate column, which this query selects under its own name.
    /// </summary>
    public required decimal CostRate { get; init; }
    /// <summary>
    /// A DateOnly holds no time of day, so only the date part of User_DateTime can be kept here.
    /// </summary>
    public required DateOnly? Created_At { get; init; }

    /// <summary>
    /// Maps one User row to a TimeKeeper. Every name passed here is selected by the query under
    /// that same name, so renaming a column in either place needs the matching change in the other.
    /// The position goes through TryParseString and then TimeKeeperPositions.Parse; for example,
    /// User_Type "s" becomes Unknown_S. As an object initializer, it must set every required
    /// member, so a new required property needs a line here.
    /// </summary>
    private static TimeKeeper Parser(DataReaderParserContext Context)
        => new TimeKeeper
        {
            Id = Context.Id([ "ID" ]),

            ReferenceCode = Context.ReferenceCode([ "Reference_Code", ]),
            IsActive = Context.IsActive([ "ActiveEntry", ]),
            IsDeleted = Context.TryParseBool([ "HideUser" ]),
            Department = Context.TryParseString([ "Department" ]),
            TimeKeeperPosition = TimeKeeperPositions.Parse(Context.TryParseString([ "User_Type", ])),
            Initials = Context.TryParseString([ "US_Initials", ]),
            FirstName = Context.TryParseString([ "US_First_Name", ]),
            LastName = Context.TryParseString([ "US_Last_Name", ]),
            Email = Context.TryParseString([ "US_MAIL", ]),
            BillRate = Context.TryParseDecimal([ "BillRate", ]),
            CostRate = Context.TryParseDecimal([ "Cost_Rate" ]),
            Created_At = Context.ESIParseDate([ "User_DateTime", ]),
        };

    /* 
        all the data out of the db but no categories
    */
    public static IAsyncEnumerable<TimeKeeper> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    { 
        // Selects from [User] with USER_ID renamed to ID, the one name Parser uses for Id; all
        // other columns keep their table names. The query has no WHERE clause, so hidden and
        // inactive users are returned too, flagged through IsDeleted and IsActive.
        var SQL = 
            """
                SELECT
                    [USER_ID] AS [ID],
                    [ActiveEntry],
                    [US_Last_Name],
                    [US_First_Name],
                    [US_NOTES],
                    [US_PhoneNumber],
                    [US_MAIL],
                    [LogNumber],
                    [ListPosition],
                    [Cost_Rate],
                    [USP_Bitmap],
                    [Certified],
                    [Reference_Code],
                    [HideUser],
                    [US_Password],
                    [US_SPARE],
                    [Department],
                    [User_Type],
                    [US_Initials],
                    [USP_ShowEntireDatabase],
                    [Flags],
                    [BillRate],
                    [USP_Flag_Date],
                    [USP_LoggedOn],
                    [USP_LastUser],
                    [User_AlertExpireDate],
                    [USProfileID],
                    [USP_4],
                    [EmailForSnapShotAlert],
                    [GUID],
                    [mfiles_id],
                    [mfiles_version],
                    [MACS_User_ID],
                    [Dtb_Key],
                    [Dtb_IsProcessed],
                    [USER_PASSWORD],
                    [HasSuperUserAccess],
                    [SystemUserID],
                    [BarCode],
                    [IsOffice365Enabled],
                    [WebAppDocumentFavorite],
                    [ToDoReadOnly2],
                    [User_DateTime],
                    [CreatedBy_Name],
                    [CreatedBy_ID],
                    [DateTimeEntered],
                    [Updated By_Name],
                    [Updated By_ID],
                    [DateTimeLastChanged],
                    [ManualRateType],
                    [ActiveWebUser],
                    [ActiveThickClientUser],
                    [ActiveWebApiUser],
                    [PhotoID],
                    [HidePersonFromResultsSet],
                    [UserLAgID],
                    [ShowRowRoleMatterTile],
                    [ShowRowRoleMatterForm],
                    [ShowRowRoleMatterBilling],
                    [ShowRowRoleMatterGroups],
                    [ShowRowRoleMatterPolicies],
                    [ShowRowRoleMatterMailing],
                    [ShowRowRoleMatterOther],
                    [Font1Weight],
                    [Font1Color],
                    [Font1Name],
                    [Font1Size],
                    [Font2Weight],
                    [Font2Color],
                    [Font2Name],
                    [Font2Size],
                    [Secondary_OfficeID],
                    [Tertiary_OfficeID],
                    [Secondary_MatterID],
                    [Tertiary_MatterID],
                    [CustomDate1],
                    [MACS_Prompt_Key],
                    [CustomDate2],
                    [CustomDate3],
                    [CustomText1],
                    [CustomText2],
                    [CustomText3],
                    [CustomNumber1],
                    [CustomNumber2],
                    [CustomNumber3],
                    [CustomYesNo1],
                    [CustomYesNo2],
                    [CustomYesNo3],
                    [EMail1],
                    [EMail2],
                    [US_FirmName],
                    [Address1],
                    [Address2],
                    [Suite],
                    [City],
                    [StateOrProvince],
                    [ZipOrPostal],
                    [EarlyMorningE1],
                    [MorningS1],
                    [MorningE1],
                    [AfternoonS1],
                    [AfternoonE1],
                    [EveningS1],
                    [LateEveningS1],
                    [LateEveningE1],
                    [EarlyMorningS1],
                    [Phone1],
                    [Extension1],
                    [Phone2],
                    [Extension2],
                    [Fax1],
                    [Fax2]
                FROM
                    [User];
                """;

        // Hands the connection details, Parser and the SQL to LegacyParser.ListAsync and returns
        // its async sequence unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }

    /// <summary>
    /// Starts from the base display, then adds the first and last name to its Data part and the
    /// email as its postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ FirstName, LastName ])
            .Postfix.Add(Email);
}
