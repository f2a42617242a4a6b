using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator._Standard.Extract.Folder;
using UniversalMigrator.Storage.Domain;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Provides methods for manipulating and querying various key-value stores of string and date values,
/// using named fields to enable extraction, traversal, and transformation of path-based data contexts.
/// </summary>
public static class PathExtractorContextExtensions
{
	/// <summary>
	/// Retrieves the value associated with the specified field name from the <c>StringValues</c> property.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance from which to retrieve the field value.</param>
	/// <param name="Field">The <see cref="StringFieldName"/> representing the field to retrieve.</param>
	/// <returns>
	/// The value of the specified field as a <see cref="string"/>, or an empty string if the field does not exist
	/// in <c>StringValues</c>.
	/// </returns>
	public static string GetField(this PathExtractorContext This, StringFieldName Field)
	{
		// A missing key yields an empty string rather than null, so callers such as
		// GetRequiredField can treat absent and blank fields alike through the blank filter.
		return (This.StringValues.TryGetValue(Field)) ?? "";
	}

	/// <summary>
	/// Gets the value of the specified field, returning a fallback value if the field is not present.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance to query the field from.</param>
	/// <param name="Fields">Sequence of field identifiers to search for in the context.</param>
	/// <param name="Default">The value to return if the field is not found in the context.</param>
	/// <returns>
	/// The string value associated with the specified field, or <paramref name="Default"/> if the field is absent,
	/// or an empty string if neither is available.
	/// </returns>
	public static string GetField
		(
		this PathExtractorContext This, IEnumerable<StringFieldName> Fields,
		string Default
	)
	=> This.GetRequiredField(Fields) ?? Default ?? "";

	/// <summary>
	/// Retrieves the first non-blank string field from the given <see cref="PathExtractorContext"/> for the specified field names.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> to search within for the specified fields.</param>
	/// <param name="Fields">Sequence of field identifiers to look up in the context.</param>
	/// <returns>
	/// The first non-blank value found among the specified fields, or <c>null</c> if no such value exists.
	/// </returns>
	public static string GetRequiredField
		(
		this PathExtractorContext This, IEnumerable<StringFieldName> Fields
	)
	=> Fields.EmptyIfNull()
			.Select(x => This.GetField(x))
			.WhereIsNotBlank()
			.FirstOrDefault();

	/// <summary>
	/// Retrieves the value of the contact identifier from the given context, with an optional default value if the identifier is not found.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance from which to retrieve the contact identifier.</param>
	/// <param name="Default">The default value to return if no contact identifier is found in the context.</param>
	/// <returns>The contact identifier as a string, or the specified default value if the identifier is not present.</returns>
	public static string GetContactId(this PathExtractorContext This, string Default = default)
	=> This.GetField([
		StringFieldName.Contact_Id,
		StringFieldName.Contact_Code,
		StringFieldName.Contact_Name], Default);

	/// <summary>
	/// Retrieves the document identifier from the provided <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> from which to retrieve the document ID.</param>
	/// <param name="Default">A default value to return if the document ID is not present in the context. Defaults to <c>null</c>.</param>
	/// <returns>
	/// The document identifier as a string. If the document ID is not found, returns the specified default value.
	/// </returns>
	public static string GetDocumentId(this PathExtractorContext This, string Default = default)
	=> This.GetField([StringFieldName.Document_Id], Default);

	/// <summary>
	/// Extracts the document version identifier by aggregating the document ID with the updated timestamp encoded as ticks if available.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance used for document version identification.</param>
	/// <param name="DocumentId">An optional document ID to be used when the context holds no document ID.</param>
	/// <returns>A string representing the aggregated document ID and optionally base64-encoded updated timestamp.</returns>
	public static string GetDocumentVersionId
	(
		this PathExtractorContext This,
		string DocumentId = default
	)
	{
		// The context's own document ID wins over the argument, which is used only when
		// Document_Id is blank or absent; if both are missing the ID is an empty string.
		string DocID = This.GetField([StringFieldName.Document_Id], DocumentId);
		// Stays empty when no update date exists, so the version ID then depends on the document
		// ID alone.
		string TickID = "";
		// GetUpdatedAt falls back to Path_UpdatedAt, so a file whose Document_UpdatedAt is missing
		// still gets a version suffix from the path date when one is set.
		if (This.GetUpdatedAt(DateFieldName.Document_UpdatedAt) is { } Ticks)
		{
			// Only the tick count is encoded, so the offset is ignored and two timestamps at the
			// same instant but different offsets give different suffixes, while equal ticks in any
			// offset give the same one.
			long lTicks = Ticks.Ticks;
			// BitConverter uses the machine's byte order, so the same timestamp gives a different
			// suffix on big-endian and little-endian hosts; always 8 bytes, so the Base64 text is
			// always 12 characters including one padding sign.
			byte[] bTicks = BitConverter.GetBytes(lTicks);
			TickID = Convert.ToBase64String(bTicks);
		}
		// The ID and the tick suffix are combined here; a changed write time therefore yields a
		// new version ID for the same document ID.
		return Frame.AggregateId(DocID, TickID);
	}

	/// <summary>
	/// Gets the folder ID from the specified <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance to retrieve the folder ID from.</param>
	/// <param name="Default">An optional default value to return if the folder ID is not found in the context.</param>
	/// <returns>The folder ID as a string, or the provided default if the value is not present in the context.</returns>
	public static string GetFolderId(this PathExtractorContext This, string Default = default)
	=> This.GetField([StringFieldName.Folder_Id], Default);

	/// <summary>
	/// Retrieves the value of the user identifier field from the provided <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> from which to retrieve the user ID.</param>
	/// <param name="Default">An optional default value to return if the user ID field is not present.</param>
	/// <returns>The user ID from the context, or the specified default value if the field is not present. Returns an empty string if neither is available.</returns>
	public static string GetUserId(this PathExtractorContext This, string Default = default)
	=> This.GetField([
		StringFieldName.User_Id,
		StringFieldName.User_Code,
		StringFieldName.User_Name], Default);

	/// <summary>
	/// Gets the value for the document category ID from the provided <see cref="PathExtractorContext"/>, optionally using a default value.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> to retrieve the document category ID from.</param>
	/// <param name="Default">The default value to return if the document category ID field is not present in the context.</param>
	/// <returns>The value of the document category ID from the context, or the <paramref name="Default"/> value if not found.</returns>
	public static string GetDocumentCategoryId(this PathExtractorContext This, string Default = default)
	=> This.GetField([
		StringFieldName.DocumentCategory_Id,
		StringFieldName.DocumentCategory_Code,
		StringFieldName.DocumentCategory_Name], Default);

	/// <summary>
	/// Retrieves the practice area ID from the specified <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> containing path-related extraction data.</param>
	/// <param name="Default">The default value to return if no practice area ID is found in the context. Defaults to <c>null</c>.</param>
	/// <returns>A string representing the practice area ID, or the specified default value if not found.</returns>
	public static string GetPracticeAreaId(this PathExtractorContext This, string Default = default)
	=> This.GetField([
		StringFieldName.PracticeArea_Id,
		StringFieldName.PracticeArea_Code,
		StringFieldName.PracticeArea_Name], Default);

	/// <summary>
	/// Gets the matter identifier from the provided <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> from which to retrieve the matter ID.</param>
	/// <param name="Default">The default value to return if the matter ID is not present (optional).</param>
	/// <returns>
	/// The matter identifier as a <see cref="string"/>, or the specified <paramref name="Default"/> if the value is not found.
	/// </returns>
	public static string GetMatterId(this PathExtractorContext This, string Default = default)
	=> This.GetField([
		StringFieldName.Matter_Id,
		StringFieldName.Matter_Code,
		StringFieldName.Matter_Name], Default);

	/// <summary>
	/// Retrieves the creation timestamp for the specified field from the given
	/// <see cref="PathExtractorContext"/>, returning the first available value among
	/// the specified field and <see cref="DateFieldName.Path_CreatedAt"/>, or <c>null</c> if neither is available.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> from which to extract the creation time.</param>
	/// <param name="Field">The <see cref="DateFieldName"/> representing the primary field for which to retrieve the creation date.</param>
	/// <returns>
	/// A <see cref="DateTimeOffset"/> representing the creation time of the specified field, or <c>null</c> if it is not available.
	/// </returns>
	public static DateTimeOffset? GetCreatedAt(this PathExtractorContext This, DateFieldName Field)
	=> This.GetRequiredField([Field, DateFieldName.Path_CreatedAt]);

	/// <summary>
	/// Retrieves the updated date field value from the provided <see cref="PathExtractorContext"/>.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance from which to retrieve date values.</param>
	/// <param name="Field">The specific <see cref="DateFieldName"/> representing the date field to retrieve, falling back to <see cref="DateFieldName.Path_UpdatedAt"/>.</param>
	/// <returns>
	/// The value of the specified date field as a <see cref="DateTimeOffset"/>, or <c>null</c> if the field is not present in the context.
	/// </returns>
	public static DateTimeOffset? GetUpdatedAt(this PathExtractorContext This, DateFieldName Field)
	=> This.GetRequiredField([Field, DateFieldName.Path_UpdatedAt]);

	/// <summary>
	/// Gets the value associated with the specified <see cref="DateFieldName"/> from the <c>DateValues</c> dictionary.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance to read the field value from.</param>
	/// <param name="Field">The <see cref="DateFieldName"/> representing the required date field.</param>
	/// <returns>
	/// The date value associated with the specified <paramref name="Field"/> if found;
	/// otherwise, <c>null</c>.
	/// </returns>
	public static DateTimeOffset? GetField(this PathExtractorContext This, DateFieldName Field)
	=> This.DateValues.TryGetValue(Field, out var Value) ? Value : null;

	/// <summary>
	/// Retrieves the first non-null <see cref="DateTimeOffset"/> value from the provided <see cref="PathExtractorContext"/> for a sequence of date field names.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> to search for date values.</param>
	/// <param name="Fields">Sequence of date field identifiers to examine for non-null values.</param>
	/// <returns>
	/// The first non-null <see cref="DateTimeOffset"/> value found among the specified date fields; otherwise, <c>null</c> if none are found.
	/// </returns>
	public static DateTimeOffset? GetRequiredField
		(
		this PathExtractorContext This,
		params IEnumerable<DateFieldName> Fields
	)
	=> Fields.EmptyIfNull()
			.Select(x => This.GetField(x))
			.Where(x => x != null)
			.FirstOrDefault();

	/// <summary>
	/// Creates a new path extractor context for a child item (file or folder) under the current root and path in the specified structure.
	/// </summary>
	/// <param name="This">The <see cref="PathExtractorContext"/> instance representing the current context hierarchy.</param>
	/// <param name="RootPath">The root directory path that all other paths are relative to.</param>
	/// <param name="FullPath">The absolute path of the child item for which the new context will be created.</param>
	/// <param name="IsFolder">Indicates whether the child item is a folder (<c>true</c>) or a file (<c>false</c>).</param>
	/// <returns>
	/// A new <see cref="PathExtractorContext"/> instance containing updated path, name, and timestamp values for the child item.
	/// All other context properties are preserved from the original.
	/// </returns>
	public static PathExtractorContext ForChild(this PathExtractorContext This, string RootPath, string FullPath, bool IsFolder)
	{
		// Each call is one level deeper than its parent context, so the root context's depth plus
		// one is the depth of its direct children.
		long jDepth = This.Depth + 1;
		string sPath_Full = FullPath;
		// Store the full path
		string sPath_Relative = Get_Path_Relative(RootPath, FullPath);
		// Computed from the full path, not the relative one, so a trailing separator is handled by
		// Get_Path_Name.
		string sPath_Name = Get_Path_Name(FullPath);
		// Path_Name is always written below; this second key starts as Path_Name and is switched
		// to the folder or document name field, so for either branch the name lands in two keys.
		StringFieldName setNameField = StringFieldName.Path_Name;
		// These sentinels stay in place when reading the file system times throws, so a failed
		// read still stores a date and later fallbacks to Path dates never see null here.
		DateTimeOffset CreatedAt = DateTimeOffsets.UnknownMin;
		DateTimeOffset UpdatedAt = DateTimeOffsets.UnknownMax;
		DateFieldName cDateField = DateFieldName.Path_CreatedAt;
		DateFieldName uDateField = DateFieldName.Path_UpdatedAt;
		if (IsFolder)
		{
			setNameField = StringFieldName.Folder_Name;
			cDateField = DateFieldName.Folder_CreatedAt;
			uDateField = DateFieldName.Folder_UpdatedAt;
			// Each time is read in its own try block, so a failure reading the creation time does
			// not stop the write time from being read.
			try { CreatedAt = Directory.GetCreationTimeUtc(sPath_Full); }
			catch (Exception Ex) { Ex.Ignore(); }
			try { UpdatedAt = Directory.GetLastWriteTimeUtc(sPath_Full); }
			catch (Exception Ex) { Ex.Ignore(); }
		}
		else
		{
			setNameField = StringFieldName.Document_Name;
			cDateField = DateFieldName.Document_CreatedAt;
			uDateField = DateFieldName.Document_UpdatedAt;
			try { CreatedAt = File.GetCreationTimeUtc(sPath_Full); }
			catch (Exception Ex) { Ex.Ignore(); }
			try { UpdatedAt = File.GetLastWriteTimeUtc(sPath_Full); }
			catch (Exception Ex) { Ex.Ignore(); }
		}

		// A record copy: depth, path, names and dates are replaced, while every other string and
		// date field set by earlier actions or ancestors carries over unchanged to the child.
		return This with
		{
			Depth = jDepth,
			FullPath = sPath_Full,
			StringValues = This.StringValues.SetItems(
				(StringFieldName.Path_Root,     RootPath),
				(StringFieldName.Path_Full,     sPath_Full),
				(StringFieldName.Path_Relative, sPath_Relative),
				(StringFieldName.Path_Name,     sPath_Name),
				(setNameField,                  sPath_Name)),
			DateValues = This.DateValues.SetItems(
				(DateFieldName.Path_CreatedAt, CreatedAt),
				(DateFieldName.Path_UpdatedAt, UpdatedAt),
				(cDateField,                   CreatedAt),
				(uDateField,                   UpdatedAt))
		};
	}

	/// <summary>
	/// Calculates the relative path from a specified root directory to a full path.
	/// </summary>
	/// <param name="RootPath">The base directory path used as the reference for computing the relative path.</param>
	/// <param name="FullPath">The full (absolute or relative) path that will be made relative to <paramref name="RootPath"/>.</param>
	/// <returns>
	/// A string representing the path to <paramref name="FullPath"/> relative to <paramref name="RootPath"/>.
	/// </returns>
	private static string Get_Path_Relative(string RootPath, string FullPath)
	=> Path.GetRelativePath(RootPath, FullPath);

	/// <summary>
	/// Gets the file name from the specified path. If the path yields no file name (for example, it ends with a separator),
	/// returns the name of the last directory in the path.
	/// </summary>
	/// <param name="Path">The file or directory path from which to extract the name.</param>
	/// <returns>
	/// The name of the file or, if there is none, the name of the last directory.
	/// Returns an empty string if no valid name is found.
	/// </returns>
	private static string Get_Path_Name(string Path)
	{
		string sResult = System.IO.Path.GetFileName(Path);
		// GetFileName returns an empty string for a path ending in a separator, so the last
		// directory name is taken instead.
		if (sResult.IsBlank())
			sResult = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(Path));
		// Coalesce guards against a null result, which GetFileName yields for a null directory
		// name, for example at a root path.
		return sResult.Coalesce();
	}
}
