namespace UniversalMigrator.Extract.BelriNix.Agents;

internal static partial class AgentExtensions
{
	/// <summary>
	/// The blob's original file name split into its name and its extension (without the dot).
	/// </summary>
	public static (string Name, string Extension) GetNameExt(this Legacy.Blob This) =>
		(Path.GetFileNameWithoutExtension(This.Name), Path.GetExtension(This.Name).TrimStart('.'));
}
