using System.Windows.Controls;
using UniversalMigrator.Utilities.DataValidation.Wpf.Models;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// Shows the checks of a data validation report, grouped by table.
/// </summary>
public partial class DataValidationView : UserControl
{
	internal DataValidationModel Model { get; } = new();

	public DataValidationView()
	{
		InitializeComponent();
		DataContext = Model;
	}

	public void Reset() => Model.Reset();

	public void SetResult(DataValidationReport Result) => Model.SetResult(Result);

	public void Stop() => Model.Stop();
}
