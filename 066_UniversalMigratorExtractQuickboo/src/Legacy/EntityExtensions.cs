namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal static class QuickbooksEntityExtensions
{
	/// <summary>
	/// A job is a customer entry filed under another customer: it has a parent entity. Jobs become
	/// matters whose client is that parent; top-level customers, vendors and employees do not.
	/// </summary>
	public static bool IsMatter(this Entity This) => This.ParentEntityId.IsNotBlank();
}
