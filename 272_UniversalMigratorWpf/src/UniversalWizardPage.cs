namespace UniversalMigrator.Wpf;

/// <summary>
/// The pages of <see cref="UniversalWizard"/>, in the order Next walks them.
/// </summary>
public enum UniversalWizardPage
{
	Connect,
	Verify,
	Configure,
	Execute,
}
