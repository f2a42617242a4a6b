using System.Data;
using System.Text;
using System.Threading;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.AderantExpert.Legacy;
using Extract.AderantExpert.Properties;


/// <summary>
///   <para>
///     <see cref="DocumentFile" /> represents an individual document file object within the UM's
///     Aderant Expert management system, each containing the <see cref="LegacyRecord{TIdentity}.Id">Id</see>
///     of the document file object within the database.  The <see cref="DocumentFile">document file</see>
///     was created by a <see cref="User.Id">User (No.)</see> recorded as <see cref="DocumentFile.Created_By">Created By</see>,
///     and was last modified by a <see cref="User.Id">User (No.)</see> recorded as <see cref="DocumentFile.Updated_By">Updated By</see>.
///     The <see cref="DocumentFile">document file</see> is checked-out by a <see cref="User.Id">User (No.)</see>
///     recorded as <see cref="DocumentFile.Checked_Out_By">Checked Out By</see>.
///   </para>
///   <para>
///     Contains the <see cref="DocumentFile.IsActive">is-active</see> status of the <see cref="DocumentFile">document file</see> object.
///   </para>
///   <para>
///     <see cref="DocumentFile">Document files</see> can have a specific <see cref="DocumentFile.DocumentType1_Id">Document Type 1 (No.)</see>
///     assigned to them, together with an additional <see cref="DocumentFile.DocumentType2_Id">Document Type 2 (No.)</see>.
///   </para>
///   <para>
///     <see cref="DocumentFile">Document files</see> may have a <see cref="Contact.Id">Contact (No.)</see> recorded against them.
///     These <see cref="DocumentFile">document files</see> can also have a <see cref="Matter.Id_From_Database">Matter (No.)</see>
///     recorded against them.
///   </para>
/// </summary>
internal record DocumentFile : LegacyRecord<long>
{
    /// <summary>
    ///   <para>
    ///     This property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains
    ///     the <see cref="DocumentType1_Id">Document Type 1 (No.)</see> identity of the
    ///     first parent <see cref="Document_Type_D.Id">document type</see> entity to be
    ///     imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     The matches the <see cref="DocumentFile">document file</see>'s
    ///     <see cref="DocumentFile.DocumentType1_Id">Document Type 1 (No.)</see> with
    ///     its first <see cref="Document_Type_D.Id">document type</see> object.
    ///   </para>
    /// </summary>
    public required long? DocumentType1_Id { get; init; }

    /// <summary>
    ///   <para>
    ///     This property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains
    ///     the <see cref="DocumentType2_Id">Document Type 2 (No.)</see> identity of the
    ///     second child <see cref="Document_Type_D.Id">document type</see> entity to be
    ///     imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     The matches the <see cref="DocumentFile">document file</see>'s
    ///     <see cref="DocumentFile.DocumentType2_Id">Document Type 2 (No.)</see> with
    ///     its second <see cref="Document_Type_D.Id">document type</see> object.
    ///   </para>
    /// </summary>
    public required long? DocumentType2_Id { get; init; }

    /// <summary>
    ///   <para>
    ///     This property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains
    ///     the <see cref="Checked_Out_By">Checked Out By</see> identity of the person linked to
    ///     the <see cref="DocumentFile">document file</see> that is the <see cref="User.Id">user</see>
    ///     entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     The matches the <see cref="DocumentFile">document file</see>'s
    ///     <see cref="DocumentFile.Checked_Out_By">Checked Out By</see> with its
    ///     <see cref="User.Id">user</see> object.
    ///   </para>
    /// </summary>
    public required long Checked_Out_By { get; init; }

    /// <summary>
    ///   <para>
    ///     This property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains
    ///     the <see cref="Contact_Id">Contact (No.)</see> identity of the
    ///     person that is the <see cref="Contact.Id">contact</see>
    ///     entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     The matches the <see cref="DocumentFile">document file</see>'s
    ///     <see cref="DocumentFile.Contact_Id">Contact (No.)</see> with its
    ///     <see cref="Contact.Id">contact</see> object.
    ///   </para>
    /// </summary>
    public required long? Contact_Id { get; init; }

    /// <summary>
    ///   <para>
    ///     This property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains
    ///     the <see cref="Matter_Id">Matter (No.)</see> identity of the
    ///     matter that is the <see cref="Matter.Id_From_Database">matter</see> entity to
    ///     be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     The matches the <see cref="DocumentFile">document file</see>'s
    ///     <see cref="DocumentFile.Matter_Id">Matter (No.)</see> with its
    ///     <see cref="Matter.Id_From_Database">matter</see> object.
    ///   </para>
    /// </summary>
    public required long? Matter_Id { get; init; }

    /// <summary>
    ///   The <see cref="Document_Sk">Document (stored key)</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="Document_Sk">Document (stored key)</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required long Document_Sk { get; init; }

    /// <summary>
    ///   The <see cref="Display_Order">Display Order</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="Display_Order">Display Order</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required long Display_Order { get; init; }

    /// <summary>
    ///   The <see cref="IsActive">is-active</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="DocumentFile.IsActive">is-active</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///  <para>
    ///    This property derives from the <see cref="DataReaderExtensions.IsNotInactive(DataReaderParserContext, string)">inactive</see> logic.
    ///  </para>
    /// </summary>
    public required bool IsActive { get; init; }

    /// <summary>
    ///   The <see cref="DocumentFile.Document_Name">Document Name</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="DocumentFile.Document_Name">Document Name</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required string Document_Name { get; init; }

    /// <summary>
    ///   The <see cref="DocumentFile.Document_Note">Document Note</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="DocumentFile.Document_Note">Document Note</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required string? Document_Note { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Created_At">Created At</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the time and date of the <see cref="Created_At">Created At</see>
    ///     identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     This property relies upon <see cref="DataReaderExtensions.Created(DataReaderParserContext, string)">Created</see> logic to determine the actual
    ///     date-time value from the reader within the database table.
    ///   </para>
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Created_By">Created By</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the <see cref="User.Id">user</see> who
    ///     <see cref="Created_By">Created By</see> identity of the entity to be imported from within the database table of the
    ///     <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     This property relies upon <see cref="DataReaderExtensions.Created_By(DataReaderParserContext, string)">Created By</see> logic to determine the actual
    ///     <see cref="User.Id">user</see> value from the reader within the database table.
    ///   </para>
    /// </summary>
    public required long? Created_By { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Updated_At">Updated At</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the time and date of the
    ///     last <see cref="Updated_At">Updated At</see> identity of the entity to be imported from within the database
    ///     table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     This property relies upon <see cref="DataReaderExtensions.Last_Modified(DataReaderParserContext, string)">Last Modified</see> logic to determine the actual
    ///     date-time value from the reader within the database table.
    ///   </para>
    /// </summary>
    public DateTime? Updated_At { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Updated_By">Updated By</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the <see cref="User.Id">user</see> who
    ///     <see cref="Updated_By">Updated By</see> identity of the entity to be imported from within the database table of the
    ///     <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     This property relies upon <see cref="DataReaderExtensions.Last_Modified_By(DataReaderParserContext, string)">Last Modified By</see> logic to determine the actual
    ///     <see cref="User.Id">user</see> value from the reader within the database table.
    ///   </para>
    /// </summary>
    public required long? Updated_By { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Date_Checked_Out_At">Date Checked Out At</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the <see cref="Date_Checked_Out_At">Date Checked Out At</see>
    ///     identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    ///   </para>
    /// </summary>
    public required DateTime? Date_Checked_Out_At { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Date_Checked_Out_By">Date Checked Out By</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the <see cref="User.Id">user</see> who
    ///     <see cref="Date_Checked_Out_By">Date Checked Out By</see> identity of the entity to be imported from within the database table of the
    ///     <see cref="DocumentFile">document files</see>.
    ///   </para>
    ///   <para>
    ///     This property relies upon <see cref="DataReaderExtensions.TryParseLong(System.Data.DataReaderParserContext, string)">TryParseLong</see> logic to determine the actual
    ///     <see cref="User.Id">user</see> value from the reader within the database table.
    ///   </para>
    /// </summary>
    public required long? Date_Checked_Out_By { get; init; }

    /// <summary>
    ///   The path of the file, whose last segment names the file; the document file agent reads it.
    /// </summary>
    public required string? File_Path { get; init; }

    /// <summary>
    ///   The type (extension) of the file.
    /// </summary>
    public required string? File_Type { get; init; }

    /// <summary>
    ///   The document that the file belongs to.
    /// </summary>
    public required long? Document_Id { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows the document name first, then the record Id, then the first
        // document type as an expression. A null type stays visible here rather than being
        // dropped, so a file with no type can be told apart from one whose type failed to resolve.
        return base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Document_Name).Id.Add(base.Id).Data.AddExpression(DocumentType1_Id);
    }


    /// <summary>
    /// This maps one reader row to a record and is handed to TryListAsync as the parser delegate,
    /// so it runs once per row. It must only read columns from the current row. The three optional
    /// foreign keys, type 1, type 2 and contact, pass through ZeroIsNull, so a stored 0 arrives as
    /// null and is not read as a real key. Checked_Out_By, Document_Sk and Display_Order have no
    /// such step, so a 0 there stays 0. The matter key goes through the Matter_Id helper instead of
    /// TryParseLong, and the created and modified fields go through their own helpers. Changing any
    /// of these calls changes how blanks and zeros reach the later steps.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        // Both Checked_Out_By and Date_Checked_Out_By are read from the same FK_Checked_Out_By
        // column. The first is a plain long and the second a nullable long, so the same user key
        // is kept twice. Document_Name is marked non-null with the ! operator while Document_Note
        // may be null. Every later reader of Document_Name relies on that marker.
        return new()
        {
            Id = Context.TryParseLong(ColumnNames.Id),
            IsActive = Context.IsNotInactive(ColumnNames.Active),
            DocumentType1_Id = Context.TryParseLong(ColumnNames.FK_Document_Type1).ZeroIsNull(),
            DocumentType2_Id = Context.TryParseLong(ColumnNames.FK_Document_Type2).ZeroIsNull(),
            Checked_Out_By = Context.TryParseLong(ColumnNames.FK_Checked_Out_By),
            Contact_Id = Context.TryParseLong(ColumnNames.FK_Contact).ZeroIsNull(),
            Matter_Id = Context.Matter_Id(ColumnNames.FK_Matter),
            Document_Sk = Context.TryParseLong(ColumnNames.Document_Sk),
            Display_Order = Context.TryParseLong(ColumnNames.Display_Order),
            Document_Name = Context.TryParseString(ColumnNames.Document_Name, true)!,
            Document_Note = Context.TryParseString(ColumnNames.Document_Note_Text, true),
            Created_At = Context.Created(ColumnNames.Created),
            Created_By = Context.Created_By(ColumnNames.FK_Created_By),
            Updated_At = Context.Last_Modified(ColumnNames.Last_Modified),
            Updated_By = Context.Last_Modified_By(ColumnNames.FK_Last_Modified_By),
            Date_Checked_Out_At = Context.TryParseDateTime(ColumnNames.Date_Checked_Out),
            Date_Checked_Out_By = Context.TryParseLong(ColumnNames.FK_Checked_Out_By),
            File_Path = Context.TryParseString(ColumnNames.File_Path, true),
            File_Type = Context.TryParseString(ColumnNames.File_Type, true),
            Document_Id = Context.TryParseLong(ColumnNames.Document_Id).ZeroIsNull(),
        };
    }

    /// <summary>
    ///   <para>
    ///     This method acts as a wrapper, or accessor method, to read the data via the <see cref="LegacyParser.TryListAsync"></see> method by querying each available
    ///     <see cref="Extract.AderantExpert.Legacy.DocumentFile">Document File</see> record instance within the
    ///     Aderant Expert database.
    ///   </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///   The <see cref="string"></see> typed connection string of the database to be read.
    /// </param>
    /// <param name="ConnectionType">
    ///   The <see cref="DatabaseConnectionType">connection type</see> of the database to be read.
    /// </param>
    /// <param name="Token">
    ///   <inheritdoc cref="LegacyParser.TryListAsync"/>
    /// </param>
    /// <returns>
    ///   <inheritdoc cref="LegacyParser.TryListAsync"/>
    /// </returns>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from the shared command store keyed by the record type, not from
        // this file. The column names read in Parser must therefore match what that command
        // selects for DocumentFile. A renamed or dropped column there shows up here only when a
        // row is read.
        var Command = LegacyParser.GlobalCommandText<DocumentFile>();
        // The sequence is lazy: nothing is opened or queried until the caller enumerates it. The
        // token is passed straight through, so cancelling stops the read at the point TryListAsync
        // checks it.
        return LegacyParser.TryListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, Command, Token);
    }


    /// <inheritdoc />
    public override string ToString()
    {
        // The output takes the form "DocumentFile { members }". This follows the shape the
        // compiler gives a record's ToString, but it uses the project's own type label and brace
        // characters.
        var Builder = new StringBuilder();
        Builder.Append(DocValues.RecordTypes.DocumentFile);
        // The space before the closing brace is added only when PrintMembers returns true. The
        // override below always returns true, so the space is always present.
        Builder.Append(value: DocCharacters.Open_Brace); if (PrintMembers(Builder)) Builder.Append(value: DocCharacters.White_Space); Builder.Append(value: DocCharacters.Close_Brace);
        return Builder.ToString();
    }


    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator goes in only when the base record printed something, so the first field
        // here is never preceded by a stray comma. After that, each field is written as a label
        // from DocValues.Trim followed directly by its value. No separator is added between fields
        // here, so any spacing comes from the labels themselves.
        if (base.PrintMembers(builder)) builder.Append(string.Concat(DocCharacters.Comma, DocCharacters.White_Space));
        // Calling ToString on a null nullable value gives an empty string. A missing key therefore
        // prints as the label alone, with no value after it.
        builder.Append(DocValues.Trim.DocumentType1_Id); builder.Append(DocumentType1_Id.ToString());
        builder.Append(DocValues.Trim.DocumentType2_Id); builder.Append(DocumentType2_Id.ToString());
        builder.Append(DocValues.Trim.CheckedOutBy); builder.Append(Checked_Out_By.ToString());
        builder.Append(DocValues.Trim.Contact_Id); builder.Append(Contact_Id.ToString());
        builder.Append(DocValues.Trim.Matter_Id); builder.Append(Matter_Id.ToString());
        builder.Append(DocValues.Trim.DocumentSk); builder.Append(Document_Sk.ToString());
        builder.Append(DocValues.Trim.DisplayOrder); builder.Append(Display_Order.ToString());
        builder.Append(DocValues.Trim.IsActive); builder.Append(IsActive.ToString());
        builder.Append(DocValues.Trim.Document_Name); builder.Append(Document_Name);
        // Appending a null string adds nothing, so a missing note leaves just its label.
        builder.Append(DocValues.Trim.Document_Note); builder.Append(Document_Note);
        builder.Append(DocValues.Trim.Created_At); builder.Append(Created_At.ToString());
        builder.Append(DocValues.Trim.Created_By); builder.Append(Created_By.ToString());
        builder.Append(DocValues.Trim.Updated_At); builder.Append(Updated_At.ToString());
        builder.Append(DocValues.Trim.Updated_By); builder.Append(Updated_By.ToString());
        builder.Append(DocValues.Trim.DocCkOutAt); builder.Append(Date_Checked_Out_At.ToString());
        builder.Append(DocValues.Trim.DocCkOutBy); builder.Append(Date_Checked_Out_By.ToString());
        return true;
    }
}
