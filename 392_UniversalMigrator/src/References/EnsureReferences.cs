namespace UniversalMigrator.References
{
	/// <summary>
	/// Calling <see cref="Activate"/> loads the assembly that holds this class.
	/// </summary>
	internal static class EnsureReferences
	{
		public static void Activate()
		{
		}
	}
}
