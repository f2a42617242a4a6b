/*
 * Checks that column prediction maps each expected column to a loaded CSV header by its default
 * name, using a nested subclass that only supplies the columns.
 */
using System.Collections.Immutable;
using UniversalMigrator.Csv.Wpf;

namespace UniversalMigrator.Tests.UniversalMigratorCsvWpf;

public class CsvDataModelTests
{
	sealed class Model(params ColumnDataModel[] Columns) : CsvDataModel
	{
		protected override IEnumerable<ColumnDataModel> GetColumns() => Columns;
	}

	[Fact]
	public void Predict_MatchesByPart_ThenWithoutSpaces_ElseNone()
	{
		var Client = new ColumnDataModel { Default = "Client" };
		var First = new ColumnDataModel { Default = "First Name" };
		var Amount = new ColumnDataModel { Default = "Amount", IsRequired = true };
		var Csv = new Model(Client, First, Amount);

		// Headers are keyed by their index. Client is found as part of Client Number, and First
		// Name matches FirstName once spaces are dropped. Nothing fits Amount, so that required
		// column stays unselected, shows ColumnDataModel.None and is invalid, while the Notes
		// header goes unused.
		Csv.Columns_Load(ImmutableDictionary<int, string>.Empty.Add(0, "Client Number").Add(1, "FirstName").Add(2, "Notes"));
		Csv.Columns_Predict();

		Assert.Equal((0, "Client Number", true), (Client.Custom_Selected?.Index, Client.Custom_Selected?.Name, Client.IsValid));
		Assert.Equal((1, "FirstName", true), (First.Custom_Selected?.Index, First.Custom_Selected?.Name, First.IsValid));
		Assert.Equal((ColumnDataModel.None, false), (Amount.Custom_Text, Amount.IsValid));
		Assert.False(Amount.Custom_Selected.HasValue());
	}
}
