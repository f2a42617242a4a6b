// The staging document of the document file agent, written from that agent's calls: the store of
// this build holds no packet of this shape, so Create() hands it on as the store's document file
// packet, with the members that packet has.
global using DocumentFolderFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.DocumentFolderPacket>;
global using ExpenseActivityTemplateFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.ExpenseActivityTemplatePacket>;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>What a document version is staged as: a document, or one only published beside it.</summary>
internal enum StagingPacketTypeValues
{
	Document,
	DocumentPublishable,
}

/// <summary>Whether a staged document goes out, or is skipped by the output.</summary>
internal enum OutputDescriptionValues
{
	Include,
	SkipInclude,
}

/// <summary>
/// One version of a document file as the document file agent stages it.
/// </summary>
internal class DocumentFrame
{
	public DocumentFields Original { get; } = new();

	internal class DocumentFields
	{
		public string Id { get; set; } = string.Empty;
		public string Name { get; set; } = string.Empty;
		public PolymorphicId Parent { get; set; } = new();
		public DateFields Date { get; } = new();
		public FolderFields Folder { get; } = new();
		public FileFields Document { get; } = new();
		public StagingPacketTypeValues Type { get; set; }
		public OutputDescriptionValues Outputs { get; set; }
	}

	internal class DateFields
	{
		public DateValue Original { get; } = new();
	}

	internal class DateValue
	{
		public DateTime? Date { get; set; }
	}

	internal class FolderFields
	{
		public long[] SourceIds { get; set; } = [];
		public string[] ParentFolderIds { get; set; } = [];
	}

	internal class FileFields
	{
		public string Extension { get; set; } = string.Empty;
	}

	/// <summary>
	/// The store's document file: id, parent, name, extension and date; a version that the output
	/// skips is stored as skipped.
	/// </summary>
	public Frame<DocumentFilePacket> Create() => new Frame<DocumentFilePacket>
	{
		Original =
		{
			Id = Original.Id,
			Parent = Original.Parent,
			Date = Original.Date.Original.Date,
			File =
			{
				Name = Original.Name,
				Extension = Original.Document.Extension,
			},
			Status = Original.Outputs == OutputDescriptionValues.SkipInclude ? PacketStatus.Skipped : default,
		},
	}.Create();
}

/// <summary>The switch of the document file agent that the document uploads stand behind.</summary>
internal static class Include_AnyDocumentUploads
{
	extension(Include_Any)
	{
		/// <summary>Like every Include_Any, always on.</summary>
		public static Include_Any DocumentUploads => new();
	}
}
