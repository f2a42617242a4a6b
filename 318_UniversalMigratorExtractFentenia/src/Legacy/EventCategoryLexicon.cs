/*
 * Loads the lexicon rows of the entity's table into EventCategoryLexicon records through the same
 * path: a plain SELECT plus the static Parser passed to the shared custom parser.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record EventCategoryLexicon : LexiconBase
{
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		Builder = base.GetDebuggerDisplayBuilder( Builder );

		return Builder;
	}

	/// <summary>
	/// ForItemId goes through TryParseLong and the other fields through named helpers; Subject is
	/// taken from the item-value column via the Label helper.
	/// </summary>
	private static EventCategoryLexicon Parser( DataReaderParserContext Context )
	{
		return new EventCategoryLexicon()
		{
			Id = __DbDataReaderExtensions.Id( Context, EventCategoryLexicon.Entity.PK2003px_2 ),
			LexiconId = __DbDataReaderExtensions.LexiconId( Context, EventCategoryLexicon.Entity.PFieldFsick_leavestypeslex2Lexiconid ),
			ForItemId = Context.TryParseLong( EventCategoryLexicon.Entity.PFKfsick_leavestypeslex2__item_key_is_grosssvacationhours ),
			Subject = __DbDataReaderExtensions.Label( Context, EventCategoryLexicon.Entity.PFieldFsick_leavestypeslex2Itemvalue ),
		};
	}

	public static IAsyncEnumerable<EventCategoryLexicon> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		string sql = $"SELECT * FROM {EventCategoryLexicon.Entity.TableName}";

		IAsyncEnumerable<EventCategoryLexicon> Result = __CustomParser.ListAsync( ConnectionString, ConnectionType, Parser, sql, Token );

		return Result;
	}
}
