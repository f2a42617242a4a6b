using System.Text;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

/// <summary>
/// Builds a query's text clause by clause, in the order the clauses are added.
/// </summary>
internal sealed class SQLBuilder
{
	private readonly StringBuilder Text = new();

	private SQLBuilder Add(string Keyword, string Clause)
	{
		if (Text.Length > 0)
		{
			Text.Append(' ');
		}
		Text.Append(Keyword).Append(' ').Append(Clause);
		return this;
	}

	public SQLBuilder SELECT(string Columns) => Add(nameof(SELECT), Columns);
	public SQLBuilder FROM(string Source) => Add(nameof(FROM), Source);
	public SQLBuilder INNER_JOIN(string Source) => Add("INNER JOIN", Source);
	public SQLBuilder ORDER_BY(string Columns) => Add("ORDER BY", Columns);

	public override string ToString() => Text.ToString();
}
