namespace UniversalMigrator.Wpf;

/// <summary>
/// The page the main window shows: one per ribbon tab, plus the custom tabs that modules open.
/// </summary>
public enum MainWindowView
{
	Home,
	Extract,
	Analyze,
	Inject,
	Delete,
	Support,
	Unlock,
	CustomTab,
}
