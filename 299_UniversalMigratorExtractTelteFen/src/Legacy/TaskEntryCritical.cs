/*
 * Loads TaskEntryCritical rows, each a task on a matter with a category, due and completed dates,
 * a display order and a description. ListAsync sends a query sorted by display order to
 * LegacyParser.ListAsync, with the private Parser mapping each row. ToString and PrintMembers list
 * all six fields after the base members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record TaskEntryCritical : LegacyBase
{
	public required long? MatterId { get; init; }

	public required long? CategoryId { get; init; }

	public required long? DisplayOrder { get; init; }

	public required DateTime? DateDue { get; init; }

	public required DateTime? DateCompleted { get; init; }

	/// <summary>
	/// Unlike the reference and description strings in the other legacy records here, Description
	/// is nullable and is read without the ! operator.
	/// </summary>
	public required String? Description { get; init; }

	/// <summary>
	/// Description is the display data, and MatterId and CategoryId follow as named postfix
	/// expressions.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(
				Description)
			.Postfix.AddExpression(
				MatterId,
				nameof(MatterId))
			.Postfix.AddExpression(
				CategoryId,
				nameof(CategoryId));

	private static TaskEntryCritical Parser(DataReaderParserContext Context)
	{
		// Column names here use the table's own casing ("ID", "matterID", "categoryID"). Only
		// CategoryId is passed through DefaultIsNull(0), while MatterId and DisplayOrder keep the
		// raw parsed value.
		var Result = new TaskEntryCritical
		{
			Id = Context.TryParseLong("ID"),
			CategoryId = Context.TryParseLong("categoryID")
				.DefaultIsNull(0),
			MatterId = Context.TryParseLong("matterID"),
			Description = Context.TryParseString("description"),
			DateDue = Context.TryParseDateTime("dueDate")
				.OldIsNull(),
			DateCompleted = Context.TryParseDateTime("completedDate")
				.OldIsNull(),
			DisplayOrder = Context.TryParseLong("displayOrder"),
			Created_ById = Context.TryParseLong("createId"),
			Created_At = Context.TryParseDateTime("createDate")
				.OldIsNull(),
			Updated_ById = Context.TryParseLong("updateId"),
			Updated_At = Context.TryParseDateTime("updateDate")
				.OldIsNull()
		};

		return Result;
	}

	public static IAsyncEnumerable<TaskEntryCritical> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Sorting on [displayOrder] rather than [id] means SQL Server does not fix the order of
		// rows that share a display order or have none.
		const String SqlCommand = "SELECT * FROM [dbo].[TaskEntryCritical] WITH (NOLOCK) ORDER BY [displayOrder];";
		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			SqlCommand,
			Token);
	}

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append("TaskEntryCritical");
		builder.Append(" {");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("MatterId = ");
		builder.Append(MatterId.ToString());
		builder.Append(", CategoryId = ");
		builder.Append(CategoryId.ToString());
		builder.Append(", DisplayOrder = ");
		builder.Append(DisplayOrder.ToString());
		builder.Append(", DateDue = ");
		// A DateTime? value prints in the current culture's format and is empty when null.
		builder.Append(DateDue.ToString());
		builder.Append(", DateCompleted = ");
		builder.Append(DateCompleted.ToString());
		builder.Append(", Description = ");
		builder.Append(Description);
		return true;
	}
}
