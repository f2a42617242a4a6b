/*
 * Reads MatterJson records from the matters path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class MatterEndpoint()
	: JsonEndpoint<MatterJson>
{
	protected override string GetFragment() => "matters";
}
