/*
 * Loads practice areas from the legacy database as PracticeArea records with a separator flag and
 * a display order. Parser fills these alongside the BaseRecord fields. ListAsync runs the
 * practice-areas SQL through LegacyParser.ListAsync, then chains WhereIsNotDefault and
 * WhereIsNotSeparator onto the stream.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

record PracticeArea : BaseRecord, IIsSeparator
{
    [CsvColumn(Optional = true)]
    public required bool IsSeparator { get; init; }

    [CsvColumn(Optional = true)]
    public required long DisplayOrder { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// IsSeparator and Position are called without a Local.Property column argument, unlike every
	/// other field in this initializer.
	/// </summary>
	private static PracticeArea Parser(DataReaderParserContext Context) => new PracticeArea()
	{
        Id = Context.Id(Local.Property.Id),
        IsSeparator = Context.IsSeparator(),
        DisplayOrder = Context.Position(),
        DisplayName = Context.DisplayName(Local.Property.DisplayName),
        DisplayText = Context.DisplayText(Local.Property.DisplayText),
        Created_At_Utc = Context.Created_At(Local.Property.CreatedAt),
        Updated_At_Utc = Context.Updated_At(Local.Property.UpdatedAt),
        Created_By = Context.Created_By(Local.Property.CreatedBy),
        Updated_By = Context.Updated_By(Local.Property.UpdatedBy),
	};

	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SqlCommand = Local.Sql.PracticeAreasQuery();
		// WhereIsNotSeparator runs on the sequence already passed through WhereIsNotDefault. It is
		// called with PracticeArea, which implements IIsSeparator and sets IsSeparator from
		// Context.IsSeparator().
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).WhereIsNotDefault<PracticeArea>().WhereIsNotSeparator<PracticeArea>();
	}
}
