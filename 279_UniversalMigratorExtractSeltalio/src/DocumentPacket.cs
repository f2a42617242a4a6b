using System.Globalization;
using System.Security.Cryptography;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

// The document description that DocRioDocumentFileAgent builds, with the file path, stream and
// metadata helpers it calls; no part holds them, so each is written from what the agent reads.

/// <summary>
/// One document as the agent describes it; <see cref="DocumentPacketExtensions.Create"/> turns it
/// into the store's file or version packet, as the frame's secondary object type says.
/// </summary>
internal class DocumentPacket : Packet
{
	public string Reference_Code { get; set; } = string.Empty;
	public string? Subject { get; set; }
	public string? Extension { get; set; }
	public long Size { get; set; }
	public string Hash { get; set; } = string.Empty;
	public string? Original_File_Name { get; set; }
	public List<KeyValuePair<string, string[]>> Metadata { get; set; } = [];
}

/// <summary>
/// The local path of a file that the agent downloaded.
/// </summary>
internal sealed class FilePath(string FullPath)
{
	public string FullPath { get; } = FullPath;

	public static implicit operator FilePath?(TemporaryFile? File) => File is null ? null : new(File.FullPath);

	public static implicit operator string?(FilePath? Path) => Path?.FullPath;
}

/// <summary>
/// A stream held in memory whose hash the agent records.
/// </summary>
internal sealed class DataStream : MemoryStream
{
	/// <summary>
	/// The SHA-1 hash of the stream's whole content, in hexadecimal.
	/// </summary>
	public string ComputeHash() => System.Convert.ToHexString(SHA1.HashData(ToArray()));
}

internal static class DocumentPacketExtensions
{
	extension(DocumentFileJson This)
	{
		/// <summary>
		/// The name that the document is shown under.
		/// </summary>
		public string? DisplayName => This.Name;

		/// <summary>
		/// The extension (without a dot) of the document's file type, or of its name where the type
		/// is blank.
		/// </summary>
		public string FileExtension => MimeTypesMap.MimeTypes.TryGetExtension(This.seltalio_docs__File_Type__c) ?? Path.GetExtension(This.Name.EmptyIfNull()).TrimStart('.');
	}

	public static FileInfo? AsLocalFile(this FilePath? This) => This is null ? null : new FileInfo(This.FullPath);

	/// <summary>
	/// The record's own fields (those its type declares), each with its value.
	/// </summary>
	public static IEnumerable<KeyValuePair<string, object?>> GetMetadata(this DocumentFileJson This)
		=> This.GetType().GetProperties().Select(x => KeyValuePair.Create(x.Name, x.GetValue(This)));

	/// <summary>
	/// The fields that <paramref name="Type"/> declares itself, each value as texts; a null value is
	/// left out, and a list gives one text for each item.
	/// </summary>
	public static IEnumerable<KeyValuePair<string, string[]>> Flatten(this IEnumerable<KeyValuePair<string, object?>> This, Type Type)
	{
		var Own = Type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).Select(x => x.Name).ToHashSet();
		foreach (var (Name, Value) in This)
		{
			if (!Own.Contains(Name) || Value is null)
				continue;
			var Texts = Value is System.Collections.IEnumerable Items and not string
				? Items.Cast<object?>().Where(x => x is not null).Select(x => string.Format(CultureInfo.InvariantCulture, "{0}", x)).ToArray()
				: [string.Format(CultureInfo.InvariantCulture, "{0}", Value)];
			yield return KeyValuePair.Create(Name, Texts);
		}
	}

	/// <summary>
	/// Adds <paramref name="Values"/> to the list member of the frame's original packet.
	/// </summary>
	public static Frame<T> WithPrimitiveArray<T, V>(this Frame<T> This, Func<T, List<V>> Member, IEnumerable<V> Values) where T : Packet, new()
	{
		Member(This.Original).AddRange(Values);
		return This;
	}

	/// <summary>
	/// The store's packet for the document: a file for "File", a version of the file with the
	/// downloaded content for "FileVersion".
	/// </summary>
	public static Frame Create(this Frame<DocumentPacket> This)
	{
		var Document = This.Original;
		var (Name, Extension) = FileNames.DeduplicateExtension(Path.GetFileNameWithoutExtension(Document.Original_File_Name), Document.Extension.EmptyIfNull().TrimStart('.'));
		return This.Source.Secondary_Object_Type switch
		{
			"File" => new Frame<DocumentFilePacket>
			{
				Original =
				{
					Status = Document.Status,
					Id = Document.Id,
					ReferenceCode = Document.Reference_Code,
					File = { Name = Name, Extension = Extension },
				},
				Source = This.Source,
			}.Create(),
			"FileVersion" => new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Status = Document.Status,
					Id = Document.Id,
					ReferenceCode = Document.Reference_Code,
					DocumentFile = { Id = Document.Id },
					File = { Name = Name, Extension = Extension },
					Content = { FromPath = This.Source.Full_File_Path.EmptyIfNull() },
				},
				Source = This.Source,
			}.Create(),
			var Other => throw new ArgumentOutOfRangeException(nameof(This), Other, null),
		};
	}
}
