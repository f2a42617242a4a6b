namespace UniversalMigrator.Extract.ValmeTia.Agents;

/// <summary>
/// For values a record must have: the agent throws the failure, so the item fails instead of being
/// stored without them.
/// </summary>
internal static class Assert
{
	public static InvalidOperationException Failure() => new("A value that the record must have is missing.");
}

/// <summary>
/// Fails the item where the source names something that is not there, so it never passes silently.
/// </summary>
internal static class UnilateralWorkaround
{
	public static T Explode<T>() => throw new InvalidOperationException($"The source names a {typeof(T).Name} value that it does not hold.");
}

/// <summary>
/// A random text, where a value the source leaves out must still be filled.
/// </summary>
internal static class Randomizer
{
	public static string Text() => Guid.NewGuid().ToString("N");
}

/// <summary>
/// A new unique id, where the source gives none.
/// </summary>
internal static class Uuid
{
	public static string Create() => Guid.NewGuid().ToString();
}

/// <summary>
/// The attorney roles that a matter's user relationship names.
/// </summary>
internal enum MatterAttorney_Type
{
	Responsible,
	Supervising,
}
