/*
 * Directory endpoint whose name, "NoteTopics", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NoteTopicEndpoint : MiniDirectoryEntryEndpoint<NoteTopicJson>
{
	protected override string GetName() =>
		"NoteTopics";
}
