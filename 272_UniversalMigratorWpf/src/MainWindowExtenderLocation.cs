namespace UniversalMigrator.Wpf;

/// <summary>
/// Where a module's control goes in the main window. The first seven each have a view of their own
/// (<see cref="ExtensionViewDataModels"/>); the others are the places the modules name beside them.
/// </summary>
public enum MainWindowExtenderLocation
{
	Extract,
	Analyze,
	Inject,
	Delete,
	Support,
	Utility,
	Header,
	Analysis,
	Custom,
	Default,
	ExtensionTab_Source,
	Launch,
	RightPanelBottom,
	Tabs,
}
