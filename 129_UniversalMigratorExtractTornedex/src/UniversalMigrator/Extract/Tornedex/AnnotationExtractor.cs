using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex;

/// <summary>
/// Turns a note (annotation) into the note packet of the contact or the matter it is about; the note
/// of any other record gives none.
/// </summary>
internal class AnnotationExtractor(AnnotationEndpoint Endpoint)
{
	/// <summary>
	/// The endpoint the note's attached file is read from.
	/// </summary>
	public AnnotationEndpoint Endpoint { get; } = Endpoint;

	/// <summary>
	/// How the note's attached file is read and kept.
	/// </summary>
	public required DocumentContentAgentBase DocumentContentAgent { get; init; }

	public Frame<NotePacket>? GetContactNotePacket(AnnotationJson Input, bool Include)
		=> Include && (Input.Regarding_Type.AsText().Equals(EndpointTablesBase.Contact) || Input.Regarding_Type.AsText().Equals(EndpointTablesBase.Account))
			? GetNotePacket(Input, MigrationDbContextTables.ContactPacket)
			: null;

	public Frame<NotePacket>? GetMatterNotePacket(AnnotationJson Input, bool Include)
		=> Include && Input.Regarding_Type.AsText().Equals(EndpointTables.Matter)
			? GetNotePacket(Input, MigrationDbContextTables.MatterPacket)
			: null;

	private static Frame<NotePacket>? GetNotePacket(AnnotationJson Input, string ParentType)
		=> new Frame<NotePacket>
		{
			Original =
			{
				Id = Input.Id.Coalesce(),
				Subject = Input.Subject.Coalesce(),
				Description = TextMember.FromHtmlOrText(Input.NoteText),
				Date = Input.CreatedAt,
				Parent = PolymorphicIds.From(Input.Regarding_Id.Coalesce(), ParentType),
			},
			Source =
			{
				Content = CustomJsonSerializers.Default.Serialize(Input),
			},
		}.WithMeta(Input).CreateIfValid();

	/// <summary>
	/// The document options of the agent and the call that downloads the note's file.
	/// </summary>
	public class DocumentContentAgentBase
	{
		public required IFlagOption Include_DocumentContent { get; init; }

		public required Include_DocumentFile Include_DocumentFile { get; init; }

		public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

		public required Func<Task<TemporaryFile>> DownloadDocumentContentAsync { get; init; }
	}
}
