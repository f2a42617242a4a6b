/*
 * Holds one document version read from a document-file CSV as an immutable record, and lists the
 * header names that each field may be read from. DocumentFileCsvColumns supplies the candidate
 * headers, and DocumentFileCsv holds the resulting values. The record's printing, equality,
 * hashing and copy constructor each name every property by hand. A property added to the record
 * must therefore be added to all four of them, in the same order, or copies, comparisons and
 * printed output will silently leave it out.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.Worldox.Agents;

/// <summary>
/// All 25 properties are required and init-only, so an instance is built in one object initializer
/// or copied with a with-expression, and never changed afterwards.
/// </summary>
public record DocumentFileCsv
	: DisplayRecord
{
	protected override Type EqualityContract => typeof (DocumentFileCsv);

	public required string Document_Id { get; init; }
	public required string Document_DisplayNumber { get; init; }
	public required string Document_ContactId { get; init; }
	public required string Document_MatterId { get; init; }
	public required string Document_Category1Id { get; init; }
	public required string Document_Category2Id { get; init; }
	/// <summary>
	/// Equality and hashing below treat this list by instance, not by contents, because
	/// ImmutableList&lt;T&gt; does not override Equals or GetHashCode; two rows holding equal
	/// folder names in separate lists compare unequal.
	/// </summary>
	public required ImmutableList<string> Document_FolderName { get; init; }
	public required string Document_FileName { get; init; }
	public required string Document_FileNameExtension { get; init; }
	public required string Version_Id { get; init; }
	public required string Version_FullPath { get; init; }
	/// <summary>
	/// Being a decimal, 1.0 and 1.00 compare and hash as equal, yet they print differently through
	/// ToString.
	/// </summary>
	public required decimal Version_Number { get; init; }
	public required string Version_DisplayNumber { get; init; }
	/// <summary>
	/// The timestamps are nullable, and equality compares instants, so 10:00+02:00 equals
	/// 08:00+00:00.
	/// </summary>
	public required DateTimeOffset? Version_Created_At { get; init; }
	public required DateTimeOffset? Version_Updated_At { get; init; }
	public required string Version_Typist { get; init; }
	public required string Version_Author { get; init; }
	public required string Version_Custom1 { get; init; }
	public required string Version_Custom2 { get; init; }
	public required string Version_Custom3 { get; init; }
	public required string Version_Custom4 { get; init; }
	public required string Version_Custom5 { get; init; }
	public required string Version_Custom6 { get; init; }
	public required string Version_Custom7 { get; init; }
	public required string Version_Comments { get; init; }

	/// <summary>
	/// Extends the base debugger text with Document_Id as the id part and Version_FullPath as the
	/// data part, so several versions of one document stay distinguishable in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder (Builder)
			.Id.Add(Document_Id)
			.Data.Add(Version_FullPath);
	}

	/// <summary>
	/// Produces "DocumentFileCsv { &lt;members&gt; }". PrintMembers always returns true, so a space
	/// always comes before the closing brace. GetType().Name makes a derived record show its own
	/// type name.
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb = new ();

		sb.Append($"{GetType().Name} {{");

		if (PrintMembers (sb))
			sb.Append(' ');

		sb.Append('}');

		return sb.ToString ();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// Base members come first, and the comma separator is added only when the base reports
		// that it wrote something, so no stray leading comma appears.
		if (base.PrintMembers (builder))
			builder.Append($", ");

		builder.Append("Document_Id = ");
		builder.Append(Document_Id);
		builder.Append($", ");

		builder.Append("Document_DisplayNumber = ");
		builder.Append(Document_DisplayNumber);
		builder.Append($", ");

		builder.Append("Document_ContactId = ");
		builder.Append(Document_ContactId);
		builder.Append($", ");

		builder.Append("Document_MatterId = ");
		builder.Append(Document_MatterId);
		builder.Append($", ");

		builder.Append("Document_Category1Id = ");
		builder.Append(Document_Category1Id);
		builder.Append($", ");

		builder.Append("Document_Category2Id = ");
		builder.Append(Document_Category2Id);
		builder.Append($", ");

		builder.Append("Document_FolderName = ");
		builder.Append(Document_FolderName);
		builder.Append($", ");

		builder.Append("Document_FileName = ");
		builder.Append(Document_FileName);
		builder.Append($", ");

		builder.Append("Document_FileNameExtension = ");
		builder.Append(Document_FileNameExtension);
		builder.Append($", ");

		builder.Append("Version_Id = ");
		builder.Append(Version_Id);
		builder.Append($", ");

		builder.Append("Version_FullPath = ");
		builder.Append(Version_FullPath);
		builder.Append($", ");

		builder.Append("Version_Number = ");
		// Decimal formatting uses the current culture, so the printed number can differ from one
		// machine to another.
		builder.Append(Version_Number.ToString ());
		builder.Append($", ");

		builder.Append("Version_DisplayNumber = ");
		builder.Append(Version_DisplayNumber);
		builder.Append($", ");

		builder.Append("Version_Created_At = ");
		// A null timestamp formats as an empty string, leaving nothing after the label.
		builder.Append(Version_Created_At.ToString ());
		builder.Append($", ");

		builder.Append("Version_Updated_At = ");
		builder.Append(Version_Updated_At.ToString ());
		builder.Append($", ");

		builder.Append("Version_Typist = ");
		builder.Append(Version_Typist);
		builder.Append($", ");

		builder.Append("Version_Author = ");
		builder.Append(Version_Author);
		builder.Append($", ");

		builder.Append("Version_Custom1 = ");
		builder.Append(Version_Custom1);
		builder.Append($", ");

		builder.Append("Version_Custom2 = ");
		builder.Append(Version_Custom2);
		builder.Append($", ");

		builder.Append("Version_Custom3 = ");
		builder.Append(Version_Custom3);
		builder.Append($", ");

		builder.Append("Version_Custom4 = ");
		builder.Append(Version_Custom4);
		builder.Append($", ");

		builder.Append("Version_Custom5 = ");
		builder.Append(Version_Custom5);
		builder.Append($", ");

		builder.Append("Version_Custom6 = ");
		builder.Append(Version_Custom6);
		builder.Append($", ");

		builder.Append("Version_Custom7 = ");
		builder.Append(Version_Custom7);
		builder.Append($", ");

		builder.Append("Version_Comments = ");
		builder.Append(Version_Comments);

		return true;
	}

	/// <summary>
	/// Starts from the base hash and folds in the 25 fields in declaration order as h = h *
	/// -1521134295 + hash(field). The unchecked block lets the products wrap around instead of
	/// throwing in a checked build. For example, a base hash of 1 and a Document_Id hash of 5 give
	/// -1521134295 + 5 = -1521134290 before the next field is folded in. Null strings hash to 0.
	/// The set of fields must match Equals, so that equal records always hash equal.
	/// </summary>
	public override int GetHashCode()
	{
		unchecked
		{
			return ((((((((((((((((((((((((base.GetHashCode () * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_DisplayNumber)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_ContactId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_MatterId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_Category1Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_Category2Id)) * -1521134295 + EqualityComparer<ImmutableList<string>>.Default.GetHashCode (Document_FolderName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_FileName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Document_FileNameExtension)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_FullPath)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode (Version_Number)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_DisplayNumber)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode (Version_Created_At)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode (Version_Updated_At)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Typist)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Author)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom1)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom2)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom3)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom4)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom5)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom6)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Custom7)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Version_Comments);
		}
	}

    /// <summary>
    /// Returns true at once for the same reference. Otherwise it requires the base to match and
    /// then compares the fields left to right, stopping at the first difference. Strings compare
    /// ordinally and case-sensitively, so "ABC" and "abc" differ.
    /// </summary>
    public virtual bool Equals(DocumentFileCsv? other)
        => ReferenceEquals (this, other) || (base.Equals (other) && EqualityComparer<string>.Default.Equals (Document_Id, other.Document_Id) && EqualityComparer<string>.Default.Equals (Document_DisplayNumber, other.Document_DisplayNumber) && EqualityComparer<string>.Default.Equals (Document_ContactId, other.Document_ContactId) && EqualityComparer<string>.Default.Equals (Document_MatterId, other.Document_MatterId) && EqualityComparer<string>.Default.Equals (Document_Category1Id, other.Document_Category1Id) && EqualityComparer<string>.Default.Equals (Document_Category2Id, other.Document_Category2Id) && EqualityComparer<ImmutableList<string>>.Default.Equals (Document_FolderName, other.Document_FolderName) && EqualityComparer<string>.Default.Equals (Document_FileName, other.Document_FileName) && EqualityComparer<string>.Default.Equals (Document_FileNameExtension, other.Document_FileNameExtension) && EqualityComparer<string>.Default.Equals (Version_Id, other.Version_Id) && EqualityComparer<string>.Default.Equals (Version_FullPath, other.Version_FullPath) && EqualityComparer<decimal>.Default.Equals (Version_Number, other.Version_Number) && EqualityComparer<string>.Default.Equals (Version_DisplayNumber, other.Version_DisplayNumber) && EqualityComparer<DateTimeOffset?>.Default.Equals (Version_Created_At, other.Version_Created_At) && EqualityComparer<DateTimeOffset?>.Default.Equals (Version_Updated_At, other.Version_Updated_At) && EqualityComparer<string>.Default.Equals (Version_Typist, other.Version_Typist) && EqualityComparer<string>.Default.Equals (Version_Author, other.Version_Author) && EqualityComparer<string>.Default.Equals (Version_Custom1, other.Version_Custom1) && EqualityComparer<string>.Default.Equals (Version_Custom2, other.Version_Custom2) && EqualityComparer<string>.Default.Equals (Version_Custom3, other.Version_Custom3) && EqualityComparer<string>.Default.Equals (Version_Custom4, other.Version_Custom4) && EqualityComparer<string>.Default.Equals (Version_Custom5, other.Version_Custom5) && EqualityComparer<string>.Default.Equals (Version_Custom6, other.Version_Custom6) && EqualityComparer<string>.Default.Equals (Version_Custom7, other.Version_Custom7) && EqualityComparer<string>.Default.Equals (Version_Comments, other.Version_Comments));

	/// <summary>
	/// A with-expression copies through this constructor. SetsRequiredMembers lifts the
	/// required-member check for callers, which is only sound while every one of the 25 properties
	/// is assigned below.
	/// </summary>
	[SetsRequiredMembers()]
	protected DocumentFileCsv (DocumentFileCsv original)
		: base (original)
	{
        Document_Id = original.Document_Id;
        Document_DisplayNumber = original.Document_DisplayNumber;
        Document_ContactId = original.Document_ContactId;
        Document_MatterId = original.Document_MatterId;
        Document_Category1Id = original.Document_Category1Id;
        Document_Category2Id = original.Document_Category2Id;
        // The list reference is shared with the original rather than duplicated, which is harmless
        // because an ImmutableList cannot be changed.
        Document_FolderName = original.Document_FolderName;
        Document_FileName = original.Document_FileName;
        Document_FileNameExtension = original.Document_FileNameExtension;
        Version_Id = original.Version_Id;
        Version_FullPath = original.Version_FullPath;
        Version_Number = original.Version_Number;
        Version_DisplayNumber = original.Version_DisplayNumber;
        Version_Created_At = original.Version_Created_At;
        Version_Updated_At = original.Version_Updated_At;
        Version_Typist = original.Version_Typist;
        Version_Author = original.Version_Author;
        Version_Custom1 = original.Version_Custom1;
        Version_Custom2 = original.Version_Custom2;
        Version_Custom3 = original.Version_Custom3;
        Version_Custom4 = original.Version_Custom4;
        Version_Custom5 = original.Version_Custom5;
        Version_Custom6 = original.Version_Custom6;
        Version_Custom7 = original.Version_Custom7;
        Version_Comments = original.Version_Comments;
    }

    /// <summary>
    /// This constructor lacks SetsRequiredMembers, so callers still have to set every required
    /// property, Version_Comments included, in their object initializer.
    /// </summary>
    public DocumentFileCsv()
    {
		Version_Comments = string.Empty;
    }
}

/// <summary>
/// Maps each record field to the CSV header names it may be read from. Arrays with several entries
/// list alternative header spellings for the same field.
/// </summary>
public static class DocumentFileCsvColumns
{
    public static ImmutableArray<string> DocIdColumn { get; } = [ "DocID" ];
    public static ImmutableArray<string> LocationColumn { get; } = [ "Location" ];
    public static ImmutableArray<string> DescriptionColumn { get; } = [ "Description" ];
    public static ImmutableArray<string> CategoryColumn { get; } = [ "Category" ];
    public static ImmutableArray<string> VersionColumn { get; } = [ "Version" ];
    public static ImmutableArray<string> UnixCreatedColumn { get; } = [ "Time Created UNIX" ];
    public static ImmutableArray<string> UnixModifiedColumn { get; } = [ "Time Modified UNIX" ];

    /// <summary>
    /// Some headers appear in several arrays. CLI_MATTER can feed ContactId, MatterId, Custom1 and
    /// Custom2, so a single source column may fill more than one property.
    /// </summary>
    public static ImmutableArray<string> ContactIdColumn { get; } = [ "Client/Matter1", "CLI_MATTER1", "CLI_MATTER" ];
    public static ImmutableArray<string> MatterIdColumn { get; } = [ "Client/Matter2", "CLI_MATTER2", "Client/Matter", "CLI_MATTER" ];
    /// <summary>
    /// DOC_TYPE, File Type and DOCTYPE are candidates for both document-type fields. The final
    /// fallbacks differ: COMMENTS for the first type and DESCRIPTION for the second.
    /// </summary>
    public static ImmutableArray<string> DocType1Column { get; } = [ "Document Type1", "DOC_TYPE1", "DOC_TYPE", "File Type", "DOCTYPE", "COMMENTS" ];
    public static ImmutableArray<string> DocType2Column { get; } = [ "Document Type2", "DOC_TYPE2", "DOC_TYPE", "File Type", "DOCTYPE", "DESCRIPTION" ];

    public static ImmutableArray<string> AuthorColumn { get; } = [ "Version Author", "VER_AUTHOR", "VER_AUTHOR1", "VER_AUTHOR2" ];
    public static ImmutableArray<string> TypistColumn { get; } = [ "Version Typist", "VER_TYPIST", "VER_TYPIST1", "VER_TYPIST2" ];

    public static ImmutableArray<string> Custom1Column { get; } = [ "CLI_MATTER" ];
    public static ImmutableArray<string> Custom2Column { get; } = [ "CLI_MATTER" ];
    /// <summary>
    /// Custom3 reads a plain TYPIST header, which is distinct from the VER_TYPIST names in
    /// TypistColumn.
    /// </summary>
    public static ImmutableArray<string> Custom3Column { get; } = [ "TYPIST" ];
    public static ImmutableArray<string> Custom4Column { get; } = [ "Dated" ];
    public static ImmutableArray<string> Custom5Column { get; } = [ "Parties" ];
    public static ImmutableArray<string> Custom6Column { get; } = [ "Custom0" ];
    public static ImmutableArray<string> Custom7Column { get; } = [ "Custom1" ];
    /// <summary>
    /// "Comments" here and "COMMENTS" in DocType1Column, like "Description" and "DESCRIPTION",
    /// differ only in letter case.
    /// </summary>
    public static ImmutableArray<string> CommentsColumn { get; } = [ "Comments" ];
}
