namespace UniversalMigrator.Extract.Jalravel.Agents;

/// <summary>
/// The texts that the agents show, in the language of the run; no translations are held, so each
/// text stays as it is written.
/// </summary>
internal static class Translate
{
	public static string Text(string Input) => Input;
}
