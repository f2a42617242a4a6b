namespace UniversalMigrator.Storage;

/// <summary>
/// The members by which document agents of an older document model (FilePro's document file agent)
/// fill document files: each stands for the member of the build's own model that holds the same
/// fact.
/// </summary>
public static class DocumentFilePacketLegacyMembers
{
	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The id of the document folder that holds the file: the file's parent, a document folder.
		/// A blank id leaves the file without a parent.
		/// </summary>
		public string? FolderId
		{
			get => Packet.Parent.Type == MigrationDbContextTables.DocumentFolderPacket ? Packet.Parent.Id : null;
			set => Packet.Parent = value.IsBlank() ? new() : PolymorphicIds.From(value!, MigrationDbContextTables.DocumentFolderPacket);
		}

		/// <summary>
		/// The file's name with its extension: split into <see cref="DocumentFilePacket.File"/>'s
		/// name and extension.
		/// </summary>
		public string? Filename
		{
			get => Packet.File.Extension.IsBlank() ? Packet.File.Name : $"{Packet.File.Name}.{Packet.File.Extension}";
			set => (Packet.File.Name, Packet.File.Extension) = FileNames.DeduplicateExtension(value);
		}

		/// <summary>
		/// Where the file's content lies. The build's document files keep no content of their own:
		/// their versions do, so what is set here is not stored; an agent of this model gives the
		/// same path to the file's current version.
		/// </summary>
		public StreamMember Content => new();

		/// <summary>
		/// When the file was created: the packet's <see cref="Packet.Created"/> date.
		/// </summary>
		public DateTime? CreateDate
		{
			get => Packet.Created.At?.DateTime;
			set => Packet.Created.At = value;
		}

		/// <summary>
		/// When the file was last changed: the packet's <see cref="Packet.Updated"/> date.
		/// </summary>
		public DateTime? ModifyDate
		{
			get => Packet.Updated.At?.DateTime;
			set => Packet.Updated.At = value;
		}
	}
}
