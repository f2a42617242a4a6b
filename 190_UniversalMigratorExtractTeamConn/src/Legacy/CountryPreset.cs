/*
 * Turns each row of the preset list query into a CountryPreset record and streams the records out.
 * It follows the same path as the other legacy records: ListAsync sends Sql.PresetSelect and
 * Parser to LegacyParser.ListAsync, Parser maps the List_* columns through DataReaderParserContext
 * helpers, and ToString with PrintMembers writes the base members and then these fields.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal partial record CountryPreset : LegacyRecord<long>, IEquatable<CountryPreset>
{
	/// <summary>
	/// Not nullable, so the IsActive helper must give a bool for every row.
	/// </summary>
	public required bool IsActive { get; init; }
	public required long? VersionId { get; init; }
	public required long? DisplayOrder { get; init; }
	public required string? Subject { get; init; }
	public required long? Parent_Id { get; init; }
	/// <summary>
	/// The debugger view shows only Subject in its Data section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	/// <summary>
	/// Subject comes from the List_Name column through Context.Name; the name of the property and
	/// the name of the column differ.
	/// </summary>
	private static CountryPreset Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Sql.List_CountryPreset_Id),
		IsActive = Context.IsActive(Sql.List_IsActive),
		VersionId = Context.VersionId(Sql.List_VersionId),
		DisplayOrder = Context.DisplayOrder(Sql.List_DisplayOrder),
		Parent_Id = Context.Parent_Id(Sql.List_Parent_Id),
		Subject = Context.Name(Sql.List_Name)
	};
	/// <summary>
	/// The query text must return every List_* column that Parser reads.
	/// </summary>
	public static IAsyncEnumerable<CountryPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SqlQuery = Sql.PresetSelect;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}
	/// <summary>
	/// Writes Type, a space, the members, a space and the closing bracket, the same shape as the
	/// other legacy records.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(Type);
		builder.Append(Space);
		if (PrintMembers(builder))
		{
			builder.Append(Space);
		}
		builder.Append(CloseCurlyBracket);
		return builder.ToString();
	}
	/// <summary>
	/// Subject is written before Parent_Id, so the printed order is not the order the properties
	/// are declared in. A null VersionId, DisplayOrder or Parent_Id prints as an empty value.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(Comma);
		}
		builder.Append(nameof(IsActive));
		builder.Append(Assign);
		builder.Append(IsActive.ToString());
		builder.Append(Comma);
		builder.Append(nameof(VersionId));
		builder.Append(Assign);
		builder.Append(VersionId.ToString());
		builder.Append(Comma);
		builder.Append(nameof(DisplayOrder));
		builder.Append(Assign);
		builder.Append(DisplayOrder.ToString());
		builder.Append(Comma);
		builder.Append(nameof(Subject));
		builder.Append(Assign);
		builder.Append(Subject);
		builder.Append(Comma);
		builder.Append(nameof(Parent_Id));
		builder.Append(Assign);
		builder.Append(Parent_Id.ToString());
		// Always returns true, so ToString always adds the space before the closing bracket.
		return true;
	}
}
