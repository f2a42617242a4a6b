namespace UniversalMigrator.Wpf;

/// <summary>
/// The pages of <see cref="UniversalWizard2"/>, in the order Next walks them.
/// </summary>
public enum UniversalWizard2Page
{
	Project,
	Target,
	Configure,
	Execute,
}
