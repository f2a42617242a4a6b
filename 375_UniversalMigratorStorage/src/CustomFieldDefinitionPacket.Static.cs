/*
 * Describes custom field definitions that are built into the code and turns each one into a
 * created definition frame. The base record keeps an id, a parent table, the allowed field kinds,
 * the subjects and a description. ToFrame copies these into the frame's Original packet, reducing
 * Subjects with Coalesce, takes the first field kind with a Coalesce fallback, and then calls
 * Create. The court case record fills all values in its constructor, and
 * StaticCustomFieldDefinitions exposes one shared instance of it.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Storage;

public record StaticCustomFieldDefinition : DisplayRecord {
	public string Id { get; init; } = "";
	public string Parent_Type { get; init; } = "";
	public ImmutableArray<string> FieldType { get; init; } = [];
	public ImmutableArray<string> Subjects { get; init; } = [];
	public string Description { get; init; } = "";
	public virtual Frame<CustomFieldDefinitionPacket> ToFrame() =>
		new Frame<CustomFieldDefinitionPacket>{
			Original = {
				Id = Id,
				Subject = Subjects.Coalesce(),
				Description = Description,
				Kind = FieldType.FirstOrDefault().Coalesce([]),
				Parent = {Type = Parent_Type}
			}
		}.Create();

	protected static string IdPrefix { get; } = "StaticCustomField";
}

public record CourtCaseStaticCustomFieldDefinition : StaticCustomFieldDefinition {
	public string Subject_CourtCaseNumber { get; init; } = "";
	public string Subject_DocketNumber { get; init; } = "";
	/// <summary>
	/// The id joins IdPrefix with the court case number subject. Both the court case number and the
	/// docket number become subjects, and the matter table is the parent. TextLine, listed first,
	/// is the kind that ToFrame takes.
	/// </summary>
	public CourtCaseStaticCustomFieldDefinition() {
		Subject_CourtCaseNumber = CustomFieldSubjects.CourtCaseNumber;
		Subject_DocketNumber = CustomFieldSubjects.DocketNumber;
		Id = Storage.Frame.AggregateId(IdPrefix, Subject_CourtCaseNumber);
		Parent_Type = MigrationDbContextTables.MatterPacket;
		FieldType = [CustomFieldDefinitionPacketKind.TextLine, CustomFieldDefinitionPacketKind.TextArea];
		Subjects = [Subject_CourtCaseNumber, Subject_DocketNumber];
		Description = "";
	}
}

public static class StaticCustomFieldDefinitions {
	public static CourtCaseStaticCustomFieldDefinition CourtCaseNumber { get; } = new();
}
