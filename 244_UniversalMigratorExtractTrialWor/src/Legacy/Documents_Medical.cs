/*
 * Turns the rows returned by the query in Constants.Documents_Medical.List into Documents_Medical
 * records. ListAsync passes that query and the private Parser to LegacyParser.ListAsync, and
 * Parser maps each row onto the record. Besides the base document members, a record carries doctor
 * and category ids, diagnosis and treatment text, payer, bill amount and a second link. Links()
 * extends the base record's link dictionary with that second link, marked as an attachment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Constants = UniversalMigrator.Extract.TrialWorks.Constants;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

// Represents a Document of Medical
internal record Documents_Medical : Documents__Base
{
    public          required Int64?    DoctorId           { get; init; }         // (bigint,         null) Reflects MEDICAL.doctorref,     Tabs3EnumerationData: DCT_MEDICALDENT_DOCTOR    
    public          required Int64?    CategoryId         { get; init; }         // (bigint,         null) Reflects MEDICAL.treatment,     Tabs3EnumerationData: DCT_MEDICALDENT_TYPE      
    public          required String    Description_Diagnosis { get; init; }      // (nvarchar(MAX),  null) Reflects MEDICAL.diagnosis,     Tabs3EnumerationData: DCT_MEDICALDENT_DIAGNOSIS 
    public          required String    Description_Treatment     { get; init; }      // (nvarchar(MAX),  null) Reflects MEDICAL.procedure,     Tabs3EnumerationData: DCT_MEDICALDENT_PROCEDURE 
    public          required String    PaidBy             { get; init; }         // (nvarchar(512),  null) Reflects MEDICAL.lastinitials, Tabs3EnumerationData: DCT_MEDICALDENT_PAIDBY    
    /// <summary>
    /// Bill is the only non-nullable value member here. Parser assigns TryParseDecimal's result to
    /// it directly, with no null mapping.
    /// </summary>
    public          required Decimal   Bill               { get; init; }         // (money,          NOT NULL) Reflects MEDICAL.thebill,      
    public          required String    Link_Other         { get; init; }         // (nvarchar(256),  null) Reflects MEDICAL.filename,      Tabs3EnumerationData: DCT_MEDICALDENT_FILENAME  
    
    // Links
    
    public override     Dictionary<String, String> Links()
    {
        // Starts from the dictionary returned by the base record and adds Link_Other to it through
        // SetLink under the attachment table type. The same dictionary instance is then returned.
        Dictionary<String, String> dict = base.Links();
        SetLink(dict, Link_Other, Constants.DOCUMENT_TABLE_TYPE__ATTACHMENT);
        return dict;
    }
    
    /// <summary>
    /// Builds one record per row, and every required member, including those of Documents__Base,
    /// must be set here or the initializer will not compile. Only the case-table parent is read,
    /// through ZeroIsNull, while the intake and contact parents are always null. Link_Other is read
    /// from the base Document_ID_Old column and Created_By_Name from the Created_By_User_ID column.
    /// </summary>
    private static Documents_Medical Parser(DataReaderParserContext Context)
        => new()
           {
               Id                        = Context.TryParseLong(Constants.Documents_Medical.Disk_Version_ID   ),
               Parent_MatterId_CaseTable = Context.TryParseLong(Constants.Documents_Medical.Matter_ID         )  .ZeroIsNull(),
               Parent_MatterId_Intake    = null,
               Parent_ContactId_Contacts = null,
               Description               = Context.TryParseString  (Constants.Documents_Medical.DisplayName   )!,           
               Link_Primary              = Context.TryParseString  (Constants.Documents__Base.Document_ID     )!,           
               Link_Other                = Context.TryParseString  (Constants.Documents__Base.Document_ID_Old )!,           
               Description_Diagnosis     = Context.TryParseString  (Constants.Documents_Medical.Diagnosis     )!,           
               Description_Treatment     = Context.TryParseString  (Constants.Documents_Medical.Procedure     )!,           
               Bill                      = Context.TryParseDecimal (Constants.Documents_Medical.Bill          ),           
               PaidBy                    = Context.TryParseString  (Constants.Documents_Medical.PaidBy        )!,           
               CategoryId                = Context.TryParseLong    (Constants.Documents_Medical.Treatment     ).ZeroIsNull(),
               DoctorId                  = Context.TryParseLong    (Constants.Documents_Medical.DoctorRef     ).ZeroIsNull(),
               Created_By_Name           = Context.TryParseString  (Constants.Documents__Base.Created_By_User_ID)!,           
               Created_At                = Context.TryParseDateTime(Constants.Documents__Base.Created_At     ).OldIsNull(null),
               Updated_At                = Context.TryParseDateTime(Constants.Documents__Base.Last_Edit_Date ).OldIsNull(null),
               Updated_By_Name           = Context.TryParseString  (Constants.Documents__Base.Last_Edit_User )!,           
           };

    public static IAsyncEnumerable<Documents_Medical> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const String sql = Constants.Documents_Medical.List;
        // Returns LegacyParser.ListAsync's sequence for this query and Parser; the connection
        // details and token pass straight through.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
