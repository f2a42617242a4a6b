using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using RecursiveDescent.Parsers.HStore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// A file that holds any information relevant to this contact or contact and matter.
/// </summary>
internal record DocumentFile : LegacyRecord<long>
{
    /// <summary>
    /// Keeps equality limited to DocumentFile instances.
    /// </summary>
    protected override Type EqualityContract => typeof(DocumentFile);

    /// <summary>
    /// The textual title for the document; this is what the user would see in the UI.
    /// </summary>
    public required string Title
    {
        get;
        init;
    }

    /// <summary>
    /// The name the document has been uploaded under on the cloud drive.
    /// </summary>
    public required string FileName
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the client the document is related to.
    /// </summary>
    public required long? ContactId
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the matter the document is related to.
    /// </summary>
    public required long? MatterId
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the document folder (if any).
    /// </summary>
    public required long? FolderId
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the user that authored the document.
    /// </summary>
    public required long? Author_UserId
    {
        get;
        init;
    }

    /// <summary>
    /// The e-mail address for the user that authored the document.
    /// </summary>
    public required string Author_Email
    {
        get;
        init;
    }

    /// <summary>
    /// The phone number for the user that authored the document.
    /// </summary>
    public required string Author_Phone
    {
        get;
        init;
    }

    /// <summary>
    /// The URL the document can be retrieved/downloaded under on the cloud drive.
    /// </summary>
    public required string DownloadUrl
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was archived.
    /// </summary>
    public required DateTimeOffset? Deleted_At
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was created.
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        get;
        init;
    }


    /// <summary>
    /// The timestamp for when the row was last updated.
    /// </summary>
    public required DateTimeOffset? Updated_At
    {
        get;
        init;
    }

    /// <summary>
    /// Shows the title next to the base debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Title);

    /// <summary>
    /// A client, matter or folder id of zero becomes null, so zero and a missing link mean the same
    /// thing. Author_UserId is kept as read, so a zero author stays zero. The archive time comes
    /// from discarded_at through its deleted_at alias.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id("id"),
            Title = Context.Title("title"),
            FileName = Context.TryParseString("file_file_name"),
            ContactId = Context.TryParseLong("ClientId").ZeroIsNull(),
            MatterId = Context.TryParseLong("MatterId").ZeroIsNull(),
            FolderId = Context.TryParseLong("FolderId").ZeroIsNull(),
            Author_Email = Context.TryParseString("user_email"),
            Author_Phone = Context.TryParseString("user_phone"),
            Author_UserId = Context.TryParseLong("user_id"),
            DownloadUrl = Context.TryParseString("download_url"),
            Deleted_At = Context.Discarded_At("deleted_at"),
            Created_At = Context.Created_At("created_at"),
            Updated_At = Context.Updated_At("updated_at")
        };

    /// <summary>
    /// Streams every document, archived ones included, with no ordering. The authors' contact
    /// details come from the same query rather than a second lookup.
    /// </summary>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The inner selects read only the needed columns from each table. The left outer join
        // keeps documents with no matching firm user, and their e-mail and phone come back null.
        // The client, matter and folder columns are renamed ClientId, MatterId and FolderId, and
        // email, phone, firm_user_id and discarded_at, to the names the parser reads.
        const string Sql = "SELECT docs.id AS id, title, file_file_name, client_id AS ClientId, matter_id AS MatterId, folder_id AS FolderId, email AS user_email, phone AS user_phone, firm_user_id AS user_id, download_url, discarded_at AS deleted_at, created_at, updated_at FROM (SELECT id, title, file_file_name, client_id, matter_id, folder_id, firm_user_id, download_url, discarded_at, created_at, updated_at FROM documents) AS docs LEFT OUTER JOIN (SELECT id, email, phone FROM firm_users) AS users ON docs.firm_user_id = users.id";
        return LegacyParser.ListAsync
        (
            ConnectionString, ConnectionType,
            Parser, Sql,
            Token
        );
    }

    #region Object Overrides

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("DocumentFile");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(" ");
        builder.Append("}");
        return builder.ToString();
    }

    /// <summary>
    /// Prints Deleted_At last, after the update time, although it is declared before Created_At.
    /// The hash and Equals follow that same order.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Title");
        builder.Append(" = ");
        builder.Append(this.Title);
        builder.Append(", ");
        builder.Append("FileName");
        builder.Append(" = ");
        builder.Append(this.FileName);
        builder.Append(", ");
        builder.Append("ContactId");
        builder.Append(" = ");
        builder.Append(this.ContactId.ToString());
        builder.Append(", ");
        builder.Append("MatterId");
        builder.Append(" = ");
        builder.Append(this.MatterId.ToString());
        builder.Append(", ");
        builder.Append("FolderId");
        builder.Append(" = ");
        builder.Append(this.FolderId.ToString());
        builder.Append(", ");
        builder.Append("Author_UserId");
        builder.Append(" = ");
        builder.Append(this.Author_UserId.ToString());
        builder.Append(", ");
        builder.Append("Author_Email");
        builder.Append(" = ");
        builder.Append(this.Author_Email);
        builder.Append(", ");
        builder.Append("Author_Phone");
        builder.Append(" = ");
        builder.Append(this.Author_Phone);
        builder.Append(", ");
        builder.Append("DownloadUrl");
        builder.Append(" = ");
        builder.Append(this.DownloadUrl);
        builder.Append(", ");
        builder.Append("Created_At");
        builder.Append(" = ");
        builder.Append(this.Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At");
        builder.Append(" = ");
        builder.Append(this.Updated_At.ToString());
        builder.Append(", ");
        builder.Append("Deleted_At");
        builder.Append(" = ");
        builder.Append(this.Deleted_At.ToString());
        return true;
    }

    /// <summary>
    /// Field order here has to match Equals: twelve fields after the base hash, each one multiplied
    /// in with wrapping overflow.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = base.GetHashCode();
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(FileName);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(ContactId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(MatterId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(FolderId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(Author_UserId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Author_Email);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Author_Phone);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DownloadUrl);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Deleted_At);
            return hashCode;
        }
    }

    /// <summary>
    /// Two documents are equal only when every link and every timestamp match, so the same row read
    /// again after it changed no longer compares equal.
    /// </summary>
    public virtual bool Equals(DocumentFile? other)
        => ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(Title, other!.Title)
            && EqualityComparer<string>.Default.Equals(FileName, other.FileName)
            && EqualityComparer<long?>.Default.Equals(ContactId, other.ContactId)
            && EqualityComparer<long?>.Default.Equals(MatterId, other.MatterId)
            && EqualityComparer<long?>.Default.Equals(FolderId, other.FolderId)
            && EqualityComparer<long?>.Default.Equals(Author_UserId, other.Author_UserId)
            && EqualityComparer<string>.Default.Equals(Author_Email, other.Author_Email)
            && EqualityComparer<string>.Default.Equals(Author_Phone, other.Author_Phone)
            && EqualityComparer<string>.Default.Equals(DownloadUrl, other.DownloadUrl)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Created_At, other.Created_At)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Updated_At, other.Updated_At)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Deleted_At, other.Deleted_At));

    #endregion
}
