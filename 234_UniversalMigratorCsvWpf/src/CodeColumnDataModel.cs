namespace UniversalMigrator.Csv.Wpf;

using PostSharp.Patterns.Model;

/// <summary>
/// The column that holds a record's identifying code (user code, contact id, document id…); it is
/// picked and read like any other column.
/// </summary>
[NotifyPropertyChanged]
public class CodeColumnDataModel : ColumnDataModel
{
}
