/*
 * Describes an unresolved cross-table reference and turns it into a MissingReferenceException.
 * Callers must set every required property when they create the record, and then call
 * GetException. GetException combines three things: the multi-line troubleshooting text from
 * GetErrorMessage, the dotted code from GetErrorCode, and SourceTable_Reference_Value as the Id.
 */
using System;
using System.Collections.Immutable;
using System.Linq;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public record MissingReferenceExceptionBuilder : DisplayRecord
{
	public required string SourceTable { get; init; }

	public required string SourceTable_Reference_Value { get; init; }

	public required string SourceTable_Reference_ColumnName { get; init; }

	public required string DestTable { get; init; }

	public required string DestTable_Id_ColumnName { get; init; }

	public required string DestTable_Result_Id_ColumnName { get; init; }

	public required string DestTable_Final_Status_ColumnName { get; init; }

	public required ImmutableArray<PacketStatus> DestTable_Final_Status_Allowed { get; init; }

	public string GetErrorMessage()
	{
		// Each allowed status is written as its enum name in single quotes, separated by commas:
		// two statuses named A and B give 'A', 'B'. An empty array gives an empty string.
		string allowedStatuses = string.Join(", ", DestTable_Final_Status_Allowed.Select(x => Enum.GetName(x)).Select(x => @"'" + x + @"'"));

		// The parts are joined by Environment.NewLine, so each empty entry becomes a blank line
		// around the tips.
		string[] parts =
		[
			@"No final " + SourceTable_Reference_Value + @" has been assigned to column " + SourceTable_Reference_ColumnName,
			@"Troubleshooting Tips:",
			@"",
			@"",
			@"",
			@"* Ensure that there is one or many records for " + DestTable,
			@"",
			@"* Ensure that there is one record with a valid " + DestTable_Id_ColumnName + @" " + SourceTable_Reference_Value + @"'",
			@"* Ensure that there is one record with a final " + DestTable_Result_Id_ColumnName + @".",
			@"* Ensure that there is one record with " + DestTable_Final_Status_ColumnName + @" " + allowedStatuses + @"."
		];

		return string.Join(System.Environment.NewLine, parts);
	}

	public string GetErrorCode()
	{
		// With reference column ClientRef, table Clients, id column Id and result column ResultId,
		// the result is "No.Val.for.Col ClientRef.Clients.Id.ResultId".
		string[] parts =
		[
			@"No.Val.for.Col",
			$"{SourceTable_Reference_ColumnName}.{DestTable}.{DestTable_Id_ColumnName}.{DestTable_Result_Id_ColumnName}",
		];

		return string.Join(" ", parts);
	}

	public Exception GetException()
	{
		string message = GetErrorMessage();
		string code = GetErrorCode();
		string id = SourceTable_Reference_Value;

		// The method is declared to return Exception, but the instance is a
		// MissingReferenceException, so callers can catch that type and read Id.
		return new MissingReferenceException(message, code, id);
	}
}
