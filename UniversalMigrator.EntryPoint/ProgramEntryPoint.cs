namespace UniversalMigrator.EntryPoint;

/// <summary>
/// What the program starts as, chosen with --EntryPoint= (by name, ignoring case).
/// </summary>
public enum ProgramEntryPoint
{
	Ui,
	Console,
}
