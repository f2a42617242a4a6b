/*
 * Holds one parsed document category row, with its id, subject and status all required. The
 * protected copy constructor copies these three fields after the base record's copy, and the
 * debugger display adds the id and the subject.
 */
using System.Diagnostics.CodeAnalysis;

using CsvHelper;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory1Csv
	: DisplayRecord
{
	public required string DocumentCategory1_Id { get; init; }

	public required string DocumentCategory1_Subject { get; init; }

	public required PacketStatus DocumentCategory1_Status { get; init; }

	[SetsRequiredMembers]
	protected DocumentCategory1Csv(DocumentCategory1Csv original) : base(original)
	{
		DocumentCategory1_Id = original.DocumentCategory1_Id;
		DocumentCategory1_Subject = original.DocumentCategory1_Subject;
		DocumentCategory1_Status = original.DocumentCategory1_Status;
	}

	/// <summary>
	/// The parameterless constructor serves object initializers that set all required members, as
	/// the parser does.
	/// </summary>
	public DocumentCategory1Csv() { }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(DocumentCategory1_Id)
			.Data.Add(DocumentCategory1_Subject);
}
