/*
 * Turns the rows returned by the query in Constants.Documents_Pleadings.List into
 * Documents_Pleadings records by passing that query and the private Parser to
 * LegacyParser.ListAsync. Parser fills the base document members plus the party text and
 * Link_Other, and Links() adds Link_Other to the base link dictionary as an attachment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Constants = UniversalMigrator.Extract.TrialWorks.Constants;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

// Represents a Document of Pleadings
internal record Documents_Pleadings : Documents__Base
{
    public          required String    Party      { get; init; }              // (nvarchar(512), null) Reflects OUTPUT.creator,   Tabs3EnumerationData: DCT_PLEADINGS_PARTY
    public          required String    Link_Other { get; init; }              // (nvarchar(256), null) Reflects OUTPUT.filename,  Tabs3EnumerationData: DCT_PLEADINGS_FILE
    
    // Links
    
    public override     Dictionary<String, String> Links()
    {
        Dictionary<String, String> dict = base.Links();
        // Adds Link_Other, tagged with the attachment table type, to the dictionary returned by
        // the base record. The same instance is then returned.
        SetLink(dict, Link_Other, Constants.DOCUMENT_TABLE_TYPE__ATTACHMENT);
        return dict;
    }
    
    /// <summary>
    /// Every required member, including the base ones, must be assigned here. Only the case-table
    /// parent comes from the row, through ZeroIsNull, while the intake and contact parents are
    /// always null. Id is taken from the RecNum column and Link_Other from the base Document_ID_Old
    /// column.
    /// </summary>
    private static Documents_Pleadings Parser(DataReaderParserContext Context)
        => new()
           {
               Id                        = Context.TryParseLong(Constants.Documents_Pleadings.RecNum    ),
               Parent_MatterId_CaseTable = Context.TryParseLong(Constants.Documents_Pleadings.Matter_ID ).ZeroIsNull(),
               Parent_MatterId_Intake    = null,
               Parent_ContactId_Contacts = null,
               Description               = Context.TryParseString  (Constants.Documents_Pleadings.Description  )!,
               Link_Primary              = Context.TryParseString  (Constants.Documents__Base.Document_ID     )!,
               Link_Other                = Context.TryParseString  (Constants.Documents__Base.Document_ID_Old )!,
               Party                     = Context.TryParseString  (Constants.Documents_Pleadings.Party        )!,
               Created_By_Name           = Context.TryParseString  (Constants.Documents__Base.Created_By_User_ID)!,
               Created_At                = Context.TryParseDateTime(Constants.Documents__Base.Created_At     ).OldIsNull(null),
               Updated_At                = Context.TryParseDateTime(Constants.Documents__Base.Last_Edit_Date ).OldIsNull(null),
               Updated_By_Name           = Context.TryParseString  (Constants.Documents__Base.Last_Edit_User )!,
           };

    public static IAsyncEnumerable<Documents_Pleadings> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const String sql = Constants.Documents_Pleadings.List;
        // The connection details and the token are passed through to LegacyParser.ListAsync
        // unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
