namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Reads items from "items", one by Id or all at once.
/// </summary>
public class ItemEndpoint()
	: JsonEndpoint<ItemJson>
{
	protected override string GetFragment() => "items";
}
