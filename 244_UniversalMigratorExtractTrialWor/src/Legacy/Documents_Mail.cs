/*
 * Turns the rows returned by the query in Constants.Documents_Mail.List into Documents_Mail
 * records. ListAsync hands that query and the private Parser to LegacyParser.ListAsync, and Parser
 * maps each row's columns onto the record's init-only properties. Besides sender, recipients,
 * subject, body and sent date, Parser fills the members inherited from Documents__Base, including
 * the primary link and both parent matter ids. No state is kept between rows, since each record
 * comes from one object initializer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Constants = UniversalMigrator.Extract.TrialWorks.Constants;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

// Represents a Document of Mail
internal record Documents_Mail : Documents__Base
{
    /// <summary>
    /// These string members are declared non-nullable while their columns allow null. Parser's !
    /// only quiets the compiler, so a consumer may still find null in any of them.
    /// </summary>
    public required string                From       { get; init; }                     // (nvarchar(512),  null) Reflects SUEMAIL.sendername,          Tabs3EnumerationData: DCT_MAIL_ITEMTYPE_FROM      
    public required string                To         { get; init; }                     // (nvarchar(1024), null) Reflects SUEMAIL.sendto,              Tabs3EnumerationData: DCT_MAIL_ITEMTYPE_TO        
    public required string                CC         { get; init; }                     // (nvarchar(1024), null) Reflects SUEMAIL.carbon,              Tabs3EnumerationData: DCT_MAIL_ITEMTYPE_CC        
    public required string                BCC        { get; init; }                     // (nvarchar(1024), null) Reflects SUEMAIL.blindcarbon,         Tabs3EnumerationData: DCT_MAIL_ITEMTYPE_BCC       
    public required string                Subject    { get; init; }                     // (nvarchar(1024), null) Reflects SUEMAIL.subject,             Tabs3EnumerationData: DCT_MAIL_SUBJECT            
    public required string                Body       { get; init; }                     // (nvarchar(MAX),  null) Reflects SUEMAIL.body,                Tabs3EnumerationData: DCT_MAIL_BODY               
    public required DateTime?             Sent       { get; init; }                     // (?datetime2,     null) Reflects SUEMAIL.entrydate,           Tabs3EnumerationData: DCT_MAIL_FILE_ENTER_DATE    

    /// <summary>
    /// Adds nothing of its own, so the debugger display is whatever the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
    
    /// <summary>
    /// Builds one record from the current row, and every required member, including those of
    /// Documents__Base, must be assigned here or the initializer will not compile. Unlike the
    /// Medical, Memo and Pleadings parsers, it reads both parent matter ids from columns through
    /// ZeroOrLessIsNull. It also gives Description and Created_By_Name a fixed constant instead of
    /// a column value, and reads Created_At from the same Sent column as Sent.
    /// </summary>
    private static Documents_Mail Parser(DataReaderParserContext Context) 
        => new()
           {
               Id                        = Context.TryParseLong(Constants.Documents_Mail.Message_ID            ),
               Parent_MatterId_CaseTable = Context.TryParseLong(Constants.Documents_Mail.Matter_ID             ).ZeroOrLessIsNull(),
               Parent_MatterId_Intake    = Context.TryParseLong(Constants.Documents_Mail.Parent_Record_ID      ).ZeroOrLessIsNull(),
               Parent_ContactId_Contacts = null,
               From                      = Context.TryParseString  (Constants.Documents_Mail.From_ADDR       )!,           
               To                        = Context.TryParseString  (Constants.Documents_Mail.To_ADDR         )!,           
               CC                        = Context.TryParseString  (Constants.Documents_Mail.CC_ADDR         )!,           
               BCC                       = Context.TryParseString  (Constants.Documents_Mail.BCC_ADDR        )!,           
               Subject                   = Context.TryParseString  (Constants.Documents_Mail.Subject         )!,           
               Body                      = Context.TryParseString  (Constants.Documents_Mail.Body            )!,           
               Sent                      = Context.TryParseDateTime(Constants.Documents_Mail.Sent            ).OldIsNull(null),           
               Link_Primary              = Context.TryParseString  (Constants.Documents_Mail.Document_ID     )!,           
               Description               = Constants.Documents_Mail.Description                              ,
               Created_By_Name           = Constants.Documents_Mail.Description                              ,
               Created_At                = Context.TryParseDateTime(Constants.Documents_Mail.Sent            ).OldIsNull(null),
               Updated_At                = Context.TryParseDateTime(Constants.Documents__Base.Last_Edit_Date ).OldIsNull(null),
               Updated_By_Name           = Context.TryParseString  (Constants.Documents__Base.Last_Edit_User )!,
           };

    public static IAsyncEnumerable<Documents_Mail> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const String sql = Constants.Documents_Mail.List;
        // Returns the sequence from LegacyParser.ListAsync; the connection string, connection type
        // and token pass through unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
