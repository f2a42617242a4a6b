/*
 * Maps each row of the EventEntryAssignedToUser table into a record that pairs a DocketId with an
 * AssignedTo value, on top of the Id from LegacyRecord<long>. ListAsync hands Parser and the table
 * name to LegacyParser.ListAsync. The record members add these two fields to the base output, hash
 * and equality.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record EventEntryAssignedToUser_DocketAssignedTo : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
	/// <summary>
	/// This is a non-nullable long, so it takes the parsed value as is, with no ZeroIsNull step
	/// like the document parents use.
	/// </summary>
	public required long DocketId { get; init; }

	public required string? AssignedTo { get; init; }

	/// <summary>
	/// DocketId is read through Ids_CaseTable_MatterTrackingID[0], while Id uses Ids_Id[3].
	/// </summary>
	private static EventEntryAssignedToUser_DocketAssignedTo Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Ids_Id[3]),
		DocketId = Context.TryParseLong(Ids_CaseTable_MatterTrackingID[0]),
		AssignedTo = Context.TryParseString(Ids_AssignedTo[0]),
	};

	public static IAsyncEnumerable<EventEntryAssignedToUser_DocketAssignedTo> ListAsync(
		string ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SOURCE_TABLE_NAME = "EventEntryAssignedToUser";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<EventEntryAssignedToUser_DocketAssignedTo, DataReaderParserContext>)Parser, SOURCE_TABLE_NAME, Token);
	}

	/// <summary>
	/// Returns a <see cref="string" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="string" /> that represents this instance.
	/// </returns>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("EventEntryAssignedToUser_DocketAssignedTo { ");

		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("DocketId = ");
		// DocketId is a plain long, so it always prints a number, including 0.
		builder.Append(this.DocketId.ToString());
		builder.Append(", AssignedTo = ");
		builder.Append(this.AssignedTo);
		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int Hash = base.GetHashCode();
			Hash = (Hash * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DocketId);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(AssignedTo);
			return Hash;
		}
	}

	/// <summary>
	/// DocketId is compared first, so records with different dockets fail before the string
	/// comparison runs.
	/// </summary>
	public virtual bool Equals(EventEntryAssignedToUser_DocketAssignedTo? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<long>.Default.Equals(DocketId, other!.DocketId) &&
		EqualityComparer<string?>.Default.Equals(AssignedTo, other.AssignedTo);
}
