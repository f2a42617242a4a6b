/*
 * Describes the fifteen columns of a document-file-version CSV and turns the user's column choices
 * into a DocumentFileVersionCsvConfiguration. The same properties feed three paths: GetColumns
 * hands them to the CsvDataModel base, Columns_Predict asks the base to guess a header for each,
 * and GetConfig converts each to a header reference. A new column has to be added to all three
 * methods to be listed, guessed and exported.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Model;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Extract.PeltaVik.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Wpf;

/// <summary>
/// The PostSharp aspect raises property-change notifications, so bound views see updates to these
/// columns.
/// </summary>
[NotifyPropertyChanged]
public class DocumentFileVersionCsvDataModel : CsvDataModel
{
    /// <summary>
    /// Nev alone is a CodeColumnDataModel, yet it is yielded, predicted and configured the same way
    /// as the other columns.
    /// </summary>
    public CodeColumnDataModel Nev { get; }
    public ColumnDataModel FilePath { get; }
    public ColumnDataModel DocumentReferenceCode { get; }
    public ColumnDataModel DocumentExtension { get; }
    public ColumnDataModel DocumentName { get; }
    public ColumnDataModel Version { get; }
    public ColumnDataModel CreatedAt { get; }
    public ColumnDataModel UpdatedAt { get; }
    public ColumnDataModel ClientId { get; }
    public ColumnDataModel MatterId { get; }
    public ColumnDataModel DocType1 { get; }
    public ColumnDataModel DocType2 { get; }
    public ColumnDataModel Author { get; }
    public ColumnDataModel Typist { get; }
    public ColumnDataModel Comments { get; }

    /// <summary>
    /// Yields every column once, in the order the base class receives them; here DocumentExtension
    /// comes before DocumentName, the reverse of Columns_Predict.
    /// </summary>
    protected override IEnumerable<ColumnDataModel> GetColumns()
    {
        yield return Nev;
        yield return FilePath;
        yield return DocumentReferenceCode;
        yield return DocumentExtension;
        yield return DocumentName;
        yield return Version;
        yield return CreatedAt;
        yield return UpdatedAt;
        yield return ClientId;
        yield return MatterId;
        yield return DocType1;
        yield return DocType2;
        yield return Author;
        yield return Typist;
        yield return Comments;
    }

    /// <summary>
    /// Builds a new configuration on each call from the current column selections, mapping each
    /// property one-to-one to its matching Column setting through ToHeaderReference.
    /// </summary>
    public DocumentFileVersionCsvConfiguration GetConfig()
    {
        return new DocumentFileVersionCsvConfiguration
        {
            NevColumn = Nev.ToHeaderReference(),
            FilePathColumn = FilePath.ToHeaderReference(),
            DocumentReferenceCodeColumn = DocumentReferenceCode.ToHeaderReference(),
            DocumentNameColumn = DocumentName.ToHeaderReference(),
            DocumentExtensionColumn = DocumentExtension.ToHeaderReference(),
            VersionColumn = Version.ToHeaderReference(),
            CreatedAtColumn = CreatedAt.ToHeaderReference(),
            UpdatedAtColumn = UpdatedAt.ToHeaderReference(),
            ClientIdColumn = ClientId.ToHeaderReference(),
            MatterIdColumn = MatterId.ToHeaderReference(),
            DocType1Column = DocType1.ToHeaderReference(),
            DocType2Column = DocType2.ToHeaderReference(),
            AuthorColumn = Author.ToHeaderReference(),
            TypistColumn = Typist.ToHeaderReference(),
            CommentsColumn = Comments.ToHeaderReference()
        };
    }

    /// <summary>
    /// Requests one guess per column: the first eight pass no extra strings, while the rest pass
    /// candidate header names, such as "Matter" and "File" for MatterId.
    /// </summary>
    public override void Columns_Predict()
    {
        Columns_Predict(Nev);
        Columns_Predict(FilePath);
        Columns_Predict(DocumentReferenceCode);
        Columns_Predict(DocumentName);
        Columns_Predict(DocumentExtension);
        Columns_Predict(Version);
        Columns_Predict(CreatedAt);
        Columns_Predict(UpdatedAt);
        Columns_Predict(ClientId, "Client");
        Columns_Predict(MatterId, "Matter", "File");
        Columns_Predict(DocType1, "DocType");
        Columns_Predict(DocType2, "SubType");
        Columns_Predict(Author, "Author");
        Columns_Predict(Typist, "Typist");
        Columns_Predict(Comments, "Comments");
    }
}
