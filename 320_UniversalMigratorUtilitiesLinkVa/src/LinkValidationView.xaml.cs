using System.Windows.Controls;
using UniversalMigrator.Utilities.LinkValidation.Agents;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf;

/// <summary>
/// Shows the link counts of each table as bars, with toggles for the kinds of link counted.
/// </summary>
public partial class LinkValidationView : UserControl
{
	internal LinkValidationModel Model { get; } = new();

	public LinkValidationView()
	{
		InitializeComponent();
		DataContext = Model;
	}

	public void Reset() => Model.Reset();

	public void SetResult(MetricResult Result) => Model.SetResult(Result);

	public void Stop() => Model.Stop();
}
