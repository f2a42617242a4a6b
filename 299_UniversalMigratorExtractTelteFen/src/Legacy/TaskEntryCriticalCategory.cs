/*
 * Turns rows of the TaskEntryCriticalCategory table into records holding an active flag, a display
 * order, a reference code and a description alongside the audit fields. ListAsync passes the
 * query, ordered by categoryID, and the private Parser to LegacyParser.ListAsync. ToString and
 * PrintMembers produce the text form.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record TaskEntryCriticalCategory : LegacyBase
{
	/// <summary>
	/// IsActive is non-nullable and is filled from the activeYN column by TryParseBool.
	/// </summary>
	public required Boolean IsActive { get; init; }

	public required long? DislplayOrder { get; init; }

	public required String ReferenceCode { get; init; }

	public required String Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(
				ReferenceCode,
				Description);

	private static TaskEntryCriticalCategory Parser(DataReaderParserContext Context)
	{
		var Result = new TaskEntryCriticalCategory
		{
			Id = Context.TryParseLong("categoryID"),
			IsActive = Context.TryParseBool("activeYN"),
			DislplayOrder = Context.TryParseLong("displayOrder"),
			ReferenceCode = Context.TryParseString("refNo")!,
			Description = Context.TryParseString("description")!,
			Created_ById = Context.TryParseLong("createId"),
			Created_At = Context.TryParseDateTime("createDate")
				.OldIsNull(),
			Updated_ById = Context.TryParseLong("updateId"),
			Updated_At = Context.TryParseDateTime("updateDate")
				.OldIsNull()
		};

		return Result;
	}

	public static IAsyncEnumerable<TaskEntryCriticalCategory> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Rows are read with NOLOCK and ordered by categoryID, the column that becomes Id.
		const String SqlCommand = "SELECT * FROM [dbo].[TaskEntryCriticalCategory] WITH (NOLOCK) ORDER BY [categoryID];";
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
		builder.Append("TaskEntryCriticalCategory");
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
		builder.Append("IsActive = ");
		// Boolean.ToString yields "True" or "False", so the output starts as in "IsActive = True,
		// DislplayOrder = 3, ReferenceCode = ..." after the base members.
		builder.Append(IsActive.ToString());
		builder.Append(", DislplayOrder = ");
		builder.Append(DislplayOrder.ToString());
		builder.Append(", ReferenceCode = ");
		builder.Append(ReferenceCode);
		builder.Append(", Description = ");
		builder.Append(Description);
		return true;
	}
}
