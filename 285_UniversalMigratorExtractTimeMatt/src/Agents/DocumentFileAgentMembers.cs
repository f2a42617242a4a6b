using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

/// <summary>
/// The members by which DocumentFileAgent.cs reads its document row and fills its document packets,
/// in the shape it names them (written against another shape of the row and of the packets). Each
/// stands on the member of the build's row or packet that holds the same fact; what the packets have
/// no member for goes into their <see cref="DocumentFilePacket.Properties"/>, the source's fields
/// that the model has no member for; what the row does not read gives nothing.
/// </summary>
internal static class TimeMattersDocumentFileMembers
{
	extension(Document Input)
	{
		/// <summary>
		/// The document's description as the source stores it: the row's <see cref="Document.Description"/>.
		/// </summary>
		public string? Stipulated_Description => Input.Description;

		/// <summary>
		/// The contact (client) that the document is filed under: the row's <see cref="Document.ContactId"/>.
		/// </summary>
		public string? Client_ID => Input.ContactId;

		/// <summary>
		/// The matter that the document is filed under: the row's <see cref="Document.MatterId"/>.
		/// </summary>
		public string? Matter_ID => Input.MatterId;

		/// <summary>
		/// The document's abstract; the row does not read it, so there is none.
		/// </summary>
		public string? Abstract => null;

		/// <summary>
		/// The backup number; the row does not read it, so there is none.
		/// </summary>
		public string? Backup_Number => null;

		/// <summary>
		/// The owner's initials; the row does not read them, so there are none.
		/// </summary>
		public string? Owner_Initials => null;

		/// <summary>
		/// Who published the document; the row does not read it, so there is none.
		/// </summary>
		public string? Published_By => null;

		/// <summary>
		/// The path the document was published to; the row does not read it, so there is none.
		/// </summary>
		public string? Published_By_Path => null;

		/// <summary>
		/// When the document was published; the row does not read it, so there is none.
		/// </summary>
		public DateTime? Published_By_Timestamp => null;
	}

	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The file's name with its extension: the packet's <see cref="DocumentFilePacket.File"/>.
		/// </summary>
		public string FileName
		{
			get => TimeMattersFileNames.Join(Packet.File);
			set => TimeMattersFileNames.Split(Packet.File, value);
		}

		/// <summary>
		/// The document's subject at the source; a blank subject is none.
		/// </summary>
		public string? Subject
		{
			get => Packet.GetProperty<string>("Subject");
			set => Packet.SetProperty("Subject", value.IsBlank() ? null : value);
		}

		/// <summary>
		/// The document's description (abstract) at the source; a blank description is none.
		/// </summary>
		public string? Description
		{
			get => Packet.GetProperty<string>("Description");
			set => Packet.SetProperty("Description", value.IsBlank() ? null : value);
		}

		/// <summary>
		/// The contact that the document is filed under: a document with no matter goes under it
		/// (see <see cref="DocumentFilePacket.Parent"/>).
		/// </summary>
		public string? PatentReferenceCode
		{
			get => Packet.Parent.Type == MigrationDbContextTables.ContactPacket ? Packet.Parent.Id : null;
			set
			{
				if (value.IsNotBlank() && Packet.Parent.Type != MigrationDbContextTables.MatterPacket)
				{
					Packet.Parent = PolymorphicIds.FromContact(value);
				}
			}
		}

		/// <summary>
		/// The matter that the document is filed under: a document filed under a matter goes under
		/// that matter (see <see cref="DocumentFilePacket.Parent"/>).
		/// </summary>
		public string? MatterReferenceCode
		{
			get => Packet.Parent.Type == MigrationDbContextTables.MatterPacket ? Packet.Parent.Id : null;
			set
			{
				if (value.IsNotBlank())
				{
					Packet.Parent = PolymorphicIds.From(value, MigrationDbContextTables.MatterPacket);
				}
			}
		}

		/// <summary>
		/// The document's backup details at the source.
		/// </summary>
		public TimeMattersDocumentBackup Backup => new(Packet);

		/// <summary>
		/// The document's owner and publishing details at the source.
		/// </summary>
		public TimeMattersDocumentLegacy Legacy => new(Packet);

		/// <summary>
		/// The document's category: the packet's <see cref="DocumentContentPacket.DocumentCategory"/>.
		/// </summary>
		public TimeMattersCategoryReference Category => new(Packet.DocumentCategory);
	}

	extension(DocumentFilePacketId Reference)
	{
		/// <summary>
		/// The referenced file's own id: the reference's <see cref="FrameIdReferenceBase.Id"/>.
		/// </summary>
		public TimeMattersIdReference Original => new(Reference);
	}

	extension(DocumentFileVersionPacket Packet)
	{
		/// <summary>
		/// The version's number: the packet's <see cref="Packet.DisplayOrder"/> (the first version's is
		/// <see cref="DocumentFileVersionPackets.FirstDisplayOrder"/>).
		/// </summary>
		public long? Number
		{
			get => Packet.DisplayOrder;
			set => Packet.DisplayOrder = value;
		}

		/// <summary>
		/// Whether this is the file's current version: the packet's <see cref="DocumentFileVersionPacket.IsActiveVersion"/>.
		/// </summary>
		public bool? Current
		{
			get => Packet.IsActiveVersion;
			set => Packet.IsActiveVersion = value;
		}

		/// <summary>
		/// The version's file name with its extension: the packet's <see cref="DocumentFileVersionPacket.File"/>.
		/// </summary>
		public string FileName
		{
			get => TimeMattersFileNames.Join(Packet.File);
			set => TimeMattersFileNames.Split(Packet.File, value);
		}
	}
}

/// <summary>
/// A file name with its extension, split into the store's name and extension and joined back.
/// </summary>
internal static class TimeMattersFileNames
{
	public static string Join(FileNameMember File)
		=> File.Extension.IsBlank() ? File.Name : File.Name + "." + File.Extension;

	/// <summary>
	/// "lease.pdf" gives name "lease" and extension "pdf"; a name with no extension keeps all of it.
	/// </summary>
	public static void Split(FileNameMember File, string? Value)
	{
		Value ??= string.Empty;
		File.Name = Path.GetFileNameWithoutExtension(Value);
		File.Extension = Path.GetExtension(Value).TrimStart('.');
	}
}

/// <summary>
/// The document's backup details, kept in its packet's properties.
/// </summary>
internal sealed class TimeMattersDocumentBackup(DocumentFilePacket Packet)
{
	public string? Number
	{
		get => Packet.GetProperty<string>("BackupNumber");
		set => Packet.SetProperty("BackupNumber", value.IsBlank() ? null : value);
	}
}

/// <summary>
/// The document's owner and publishing details, kept in its packet's properties.
/// </summary>
internal sealed class TimeMattersDocumentLegacy(DocumentFilePacket Packet)
{
	public string? Owner
	{
		get => Packet.GetProperty<string>("Owner");
		set => Packet.SetProperty("Owner", value.IsBlank() ? null : value);
	}

	public string? PublishedBy
	{
		get => Packet.GetProperty<string>("PublishedBy");
		set => Packet.SetProperty("PublishedBy", value.IsBlank() ? null : value);
	}

	public string? PublishedByPath
	{
		get => Packet.GetProperty<string>("PublishedByPath");
		set => Packet.SetProperty("PublishedByPath", value.IsBlank() ? null : value);
	}

	public DateTime? PublishedByTimestamp
	{
		get => Packet.GetProperty<DateTime?>("PublishedByTimestamp");
		set => Packet.SetProperty("PublishedByTimestamp", value);
	}
}

/// <summary>
/// An id reference by its own id, where a null id is none (blank).
/// </summary>
internal sealed class TimeMattersIdReference(FrameIdReferenceBase Reference)
{
	public string? Id
	{
		get => Reference.Id;
		set => Reference.Id = value ?? string.Empty;
	}
}

/// <summary>
/// The document's category reference: its id and, as the original names it, its own id again.
/// </summary>
internal sealed class TimeMattersCategoryReference(DocumentCategoryPacketId Reference)
{
	public string? Id
	{
		get => Reference.Id;
		set => Reference.Id = value ?? string.Empty;
	}

	public TimeMattersIdReference Original => new(Reference);
}
