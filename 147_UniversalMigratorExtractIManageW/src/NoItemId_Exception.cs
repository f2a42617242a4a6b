namespace UniversalMigrator.Extract.IManageWork.Agents;

/// <summary>
/// Thrown where the service gives an item without the id (or the name) that its record needs, so
/// the item fails rather than being stored half-filled.
/// </summary>
internal class NoItemId_Exception : InvalidOperationException
{
	public static T Throw<T>() => throw new NoItemId_Exception();
}
