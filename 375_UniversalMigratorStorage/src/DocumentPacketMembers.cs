namespace UniversalMigrator.Storage;

/// <summary>
/// The members by which document agents of another document model (PracticePanther's first
/// document agent) fill document files and versions: each stands for the member of the build's
/// own model that holds the same fact, so what they set is what the store keeps.
/// </summary>
public static class DocumentPacketMembers
{
	extension(DocumentFilePacket Packet)
	{
		/// <summary>
		/// The file's name without its extension: <see cref="DocumentFilePacket.File"/>'s name. A name
		/// given with the file's extension after it is kept without it, as the store joins the two.
		/// </summary>
		public string? Name
		{
			get => Packet.File.Name;
			set
			{
				Packet.File.Name = value ?? string.Empty;
				WithoutExtension(Packet.File);
			}
		}

		/// <summary>
		/// The file's extension, kept without its dot (the agent gives it with or without).
		/// </summary>
		public string? Extension
		{
			get => Packet.File.Extension;
			set
			{
				Packet.File.Extension = (value ?? string.Empty).TrimStart('.');
				WithoutExtension(Packet.File);
			}
		}

		/// <summary>
		/// When the file was created: the packet's <see cref="Packet.Created"/> date.
		/// </summary>
		public DateTimeOffset? CreatedOn
		{
			get => Packet.Created.At;
			set => Packet.Created.At = value;
		}

		/// <summary>
		/// When the file was last changed: the packet's <see cref="Packet.Updated"/> date.
		/// </summary>
		public DateTimeOffset? ModifiedOn
		{
			get => Packet.Updated.At;
			set => Packet.Updated.At = value;
		}

		/// <summary>
		/// Where the file lies: its parent's id and type. A parent given without a type is the
		/// folder of documents that holds the file; a blank id leaves the file without a parent.
		/// </summary>
		public (string? Id, string? Type) LocationParent
		{
			get => (Packet.Parent.Id, Packet.Parent.Type);
			set => Packet.Parent = PolymorphicIds.From(value.Id ?? string.Empty, value.Type.IsBlank() ? MigrationDbContextTables.DocumentFolderPacket : value.Type);
		}
	}

	extension(DocumentFileVersionPacket Packet)
	{
		/// <summary>
		/// The version's number, from one: its display order among the file's versions.
		/// </summary>
		public long? VersionNumber
		{
			get => Packet.DisplayOrder;
			set => Packet.DisplayOrder = value;
		}

		/// <summary>
		/// The version's name without its extension: <see cref="DocumentFileVersionPacket.File"/>'s
		/// name.
		/// </summary>
		public string? Name
		{
			get => Packet.File.Name;
			set => Packet.File.Name = value ?? string.Empty;
		}

		/// <summary>
		/// The name that the version's file had at its source, with its extension: setting it gives
		/// the version its extension (without its dot); reading it joins name and extension again, as
		/// the store does.
		/// </summary>
		public string? OriginalFileName
		{
			get => IFileNames.FileNameAndExtension(Packet.File.Name, Packet.File.Extension);
			set => Packet.File.Extension = (System.IO.Path.GetExtension(value) ?? string.Empty).TrimStart('.');
		}

		/// <summary>
		/// The content's length in bytes: the version's <see cref="DocumentFileVersionPacketMeta.ContentSize"/>.
		/// </summary>
		public long? Length
		{
			get => Packet.Meta.ContentSize;
			set => Packet.Meta.ContentSize = value;
		}

		/// <summary>
		/// When the version was created: the packet's <see cref="Packet.Created"/> date, which
		/// <see cref="DocumentFileVersionPacket.Date"/> follows where it has none of its own.
		/// </summary>
		public DateTimeOffset? CreatedOn
		{
			get => Packet.Created.At;
			set
			{
				Packet.Created.At = value;
				Packet.Date ??= value;
			}
		}

		/// <summary>
		/// When the version was last changed: the packet's <see cref="Packet.Updated"/> date.
		/// </summary>
		public DateTimeOffset? ModifiedOn
		{
			get => Packet.Updated.At;
			set => Packet.Updated.At = value;
		}
	}

	/// <summary>
	/// Cuts the extension from the end of the file's name where the name ends with it.
	/// </summary>
	private static void WithoutExtension(FileNameMember File)
	{
		if (File.Extension.IsNotBlank())
			File.Name = FileNames.DeduplicateExtension(File.Name, File.Extension).Name;
	}

	extension(Frame<DocumentFileVersionPacket> Frame)
	{
		/// <summary>
		/// The path of the file that holds the version's content as it was read from its source:
		/// the version's <see cref="StreamMember.FromPath"/>.
		/// </summary>
		public string? OriginalFilePath
		{
			get => Frame.Original.Content.FromPath;
			set => Frame.Original.Content.FromPath = value ?? string.Empty;
		}
	}
}
