// DocumentContentAgent.cs frames its documents as Frame<DocumentContentPacket>, a concrete packet
// in the document model it was written against; in the store the name is the abstract base of the
// file and folder packets. A document with a file name and content is the store's document file, so
// the name stands for that packet in this part (no other file of the part names it).
global using DocumentContentPacket = UniversalMigrator.Storage.DocumentFilePacket;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// The members by which DocumentContentAgent.cs fills its document packet, reads its content
/// option and the downloaded content, in the shape it names them. Each stands on the member of the
/// store's document file that holds the same fact (the updated date); what the file has no member
/// for (the size, the title, the note) goes into the file's <see cref="DocumentFilePacket.Properties"/>,
/// the source's fields that the model has no member for.
/// </summary>
internal static class DocumentContentMembers
{
	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The content's length in bytes, as the service gives it.
		/// </summary>
		public long Size
		{
			get => Packet.GetProperty<long?>("Size") ?? 0;
			set => Packet.SetProperty("Size", value);
		}

		/// <summary>
		/// The document's title at the source; a blank title is none.
		/// </summary>
		public string Title
		{
			get => Packet.GetProperty<string>("Title") ?? string.Empty;
			set => Packet.SetProperty("Title", value.IsBlank() ? null : value);
		}

		/// <summary>
		/// The other fields of the source, by name.
		/// </summary>
		public DocumentContentFields Misc => new(Packet);

		/// <summary>
		/// When and by whom the document was last changed: the packet's <see cref="Packet.Updated"/>.
		/// </summary>
		public AuditDateMember Modified => Packet.Updated;
	}

	extension(Include_DocumentContent_CachePath Option)
	{
		/// <summary>
		/// Whether document content is downloaded: the option is on and names a path.
		/// </summary>
		public bool Includes => Option.IsEnabled();
	}

	extension(TemporaryFile File)
	{
		/// <summary>
		/// Where the downloaded content lies, relative to the temporary folder that holds it.
		/// </summary>
		public string RelativePath => Path.GetRelativePath(Path.GetTempPath(), File.FullPath);
	}

	extension(PolymorphicIds)
	{
		/// <summary>
		/// The user with the service's numeric id; no id gives the blank pair.
		/// </summary>
		public static PolymorphicId FromUser(long? Id) => PolymorphicIds.From($"{Id}", MigrationDbContextTables.UserPacket);
	}

	/// <summary>
	/// The service's numeric id as a <typeparamref name="T"/> (its decimal text for a string).
	/// </summary>
	public static T? Null<T>(this long Value) where T : class
		=> typeof(T) == typeof(string) ? (T)(object)$"{Value}" : (T)Convert.ChangeType(Value, typeof(T));

	/// <summary>
	/// The service's numeric id as a <typeparamref name="T"/> (its decimal text for a string); no id
	/// gives null.
	/// </summary>
	public static T? Null<T>(this long? Value) where T : class
		=> Value is { } Id ? Id.Null<T>() : null;
}

/// <summary>
/// The source's fields of a document file that the model has no member for, by name; a null value
/// takes the field away.
/// </summary>
internal sealed class DocumentContentFields(DocumentFilePacket Packet)
{
	public string? this[string Name]
	{
		get => Packet.GetProperty<string>(Name);
		set => Packet.SetProperty(Name, value);
	}
}
