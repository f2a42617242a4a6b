/*
 * Reads ContactJson records from the contacts path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class ContactEndpoint()
	: JsonEndpoint<ContactJson>
{
	protected override string GetFragment() => "contacts";
}
