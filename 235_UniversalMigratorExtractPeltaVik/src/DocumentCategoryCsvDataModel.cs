/*
 * Describes four CSV columns for document categories (two id and description pairs) and turns the
 * header chosen for each into a DocumentCategoryCsvConfiguration through GetConfig.
 */
using PostSharp.Patterns.Model;

using System.Collections.Generic;

using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.PeltaVik.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Wpf;

[NotifyPropertyChanged]
public class DocumentCategoryCsvDataModel : CsvDataModel
{
	public CodeColumnDataModel Id1 { get; }

	public ColumnDataModel Description1 { get; }

	public ColumnDataModel Id2 { get; }

	public ColumnDataModel Description2 { get; }

	/// <summary>
	/// Yields the four columns in a fixed order: the first id and description pair, then the second
	/// pair.
	/// </summary>
	protected override IEnumerable<ColumnDataModel> GetColumns()
	{
		yield return Id1;
		yield return Description1;
		yield return Id2;
		yield return Description2;
	}

	/// <summary>
	/// Each call builds a new configuration from each column's header reference at that moment.
	/// </summary>
	public DocumentCategoryCsvConfiguration GetConfig() => new()
	{
		Id1Column = Id1.ToHeaderReference(),
		Description1Column = Description1.ToHeaderReference(),
		Id2Column = Id2.ToHeaderReference(),
		Description2Column = Description2.ToHeaderReference(),
	};
}
