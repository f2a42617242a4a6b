/*
 * Turns the rows returned by the query in Constants.Documents_Memo.List into Documents_Memo
 * records by handing that query and the private Parser to LegacyParser.ListAsync. Parser fills the
 * base document members plus Link_Other, and Links() adds that link to the base link dictionary as
 * an attachment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Constants = UniversalMigrator.Extract.TrialWorks.Constants;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

// Represents a Document of Memo
internal record Documents_Memo : Documents__Base
{
    public required String Link_Other { get; init; } // (nvarchar(256), null) Reflects MEMO.filename, Tabs3EnumerationData: DCT_MEMO_FILE
    
    // Links
    
    public override Dictionary<String, String> Links()
    {
        // SetLink adds Link_Other, under the attachment table type, to the dictionary from the
        // base record. That same dictionary is then returned.
        Dictionary<String, String> dict = base.Links();
        SetLink(dict, Link_Other, Constants.DOCUMENT_TABLE_TYPE__ATTACHMENT);
        return dict;
    }
    
    /// <summary>
    /// Every required member must be set in this initializer. Only the case-table parent is read
    /// from the row, the other two parents are always null, and Link_Other comes from the base
    /// Document_ID_Old column.
    /// </summary>
    private static Documents_Memo Parser(DataReaderParserContext Context)
        => new()
           {
               Id                        = Context.TryParseLong(Constants.Documents_Memo.Memo_ID),
               Parent_MatterId_CaseTable = Context.TryParseLong(Constants.Documents_Memo.Matter_ID).ZeroIsNull(),
               Parent_MatterId_Intake    = null,
               Parent_ContactId_Contacts = null,
               Description               = Context.TryParseString  (Constants.Documents_Memo.Description   )!,
               Link_Primary              = Context.TryParseString  (Constants.Documents__Base.Document_ID  )!,
               Link_Other                = Context.TryParseString  (Constants.Documents__Base.Document_ID_Old  )!,
               Created_By_Name           = Context.TryParseString  (Constants.Documents__Base.Created_By_User_ID)!,
               Created_At                = Context.TryParseDateTime(Constants.Documents__Base.Created_At     ).OldIsNull(null),
               Updated_At                = Context.TryParseDateTime(Constants.Documents__Base.Last_Edit_Date ).OldIsNull(null),
               Updated_By_Name           = Context.TryParseString  (Constants.Documents__Base.Last_Edit_User )!,
           };

    public static IAsyncEnumerable<Documents_Memo> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const String sql = Constants.Documents_Memo.List;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
