/*
 * Maps one dynamic CSV row to a ClientMatterCsv by asking a separate column processor for each of
 * its seven fields. The processors are required init properties, so a parser must be built with
 * all seven set, as the configuration's GetParser does. Parse then calls each processor's GetValue
 * on the same row. The protected copy constructor copies every processor reference for record
 * with-expressions.
 */
using System.Diagnostics.CodeAnalysis;
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.PeltaVik.Agents;
public record ClientMatterCsvParser : DisplayRecord, IDynamicCsvParser<ClientMatterCsv>
{
	public ClientMatterCsvParser()
		{
		}

	/// <summary>
	/// SetsRequiredMembers lets this constructor satisfy the required properties, since it assigns
	/// all seven from the original.
	/// </summary>
	[SetsRequiredMembers]
	protected ClientMatterCsvParser(ClientMatterCsvParser original)
		: base(original)
		{
		Client_Id = original.Client_Id;
		Client_DisplayNumber = original.Client_DisplayNumber;
		Client_FullName = original.Client_FullName;
		Matter_Id = original.Matter_Id;
		Matter_DisplayNumber = original.Matter_DisplayNumber;
		Matter_Description = original.Matter_Description;
		Matter_Type = original.Matter_Type;
		}

	public required IColumnProcessor<string> Client_Id
		{ get; init; }

	public required IColumnProcessor<string> Client_DisplayNumber
		{ get; init; }

	public required IColumnProcessor<string> Client_FullName
		{ get; init; }

	public required IColumnProcessor<string> Matter_Id
		{ get; init; }

	public required IColumnProcessor<string> Matter_DisplayNumber
		{ get; init; }

	public required IColumnProcessor<string> Matter_Description
		{ get; init; }

	public required IColumnProcessor<string> Matter_Type
		{ get; init; }

	/// <summary>
	/// Builds a new ClientMatterCsv on each call, and each field holds whatever its processor
	/// returns for this row.
	/// </summary>
	public ClientMatterCsv Parse(DynamicCsv Input)
		=> new()
		{
			Client_Id = this.Client_Id.GetValue(Input),
			Client_DisplayNumber = this.Client_DisplayNumber.GetValue(Input),
			Client_FullName = this.Client_FullName.GetValue(Input),
			Matter_Id = this.Matter_Id.GetValue(Input),
			Matter_DisplayNumber = this.Matter_DisplayNumber.GetValue(Input),
			Matter_Description = this.Matter_Description.GetValue(Input),
			Matter_Type = this.Matter_Type.GetValue(Input),
		};
}
