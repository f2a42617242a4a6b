/*
 * Reads MessageJson records from the messages path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class MessageEndpoint()
	: JsonEndpoint<MessageJson>
{
	protected override string GetFragment() => "messages";
}
