/*
 * Builds lexicon entries that pair each communication in [utPPLRelations] with its type in
 * [utPPLType], and hands the query and the private Parser to __CustomParser.ListAsync. Formatting,
 * hashing and equality add nothing to what the base record defines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable SYSLIB1054, SYSTEM1018, UM0002

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	/// <summary>
	/// Provides the type of an item identified by its id in [peoplerelations].[id].
	/// </summary>
	internal partial record CommunicationTypeLexicon : LexiconBase
	{
		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Subject);

		private static CommunicationTypeLexicon Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(static key => key.Id),
				ForItemId = Context.TryParseLong(static key => key.peoplerelations_id),
				LexiconId = Context.LexiconId(static key => key.pptype_id),
				Subject = Context.Label(static key => key.type_desc)
			};

		/// <summary>
		/// Lists all records from the source.
		/// </summary>
		public static IAsyncEnumerable<CommunicationTypeLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The full outer join keeps both sides. A type with id 3 used by relations 10 and 11
			// yields two rows with Id and pptype_id 3 and peoplerelations_id 10 and 11. An unused
			// type yields one row with a null peoplerelations_id, and a relation with no matching
			// type yields null Id and pptype_id. [type_desc] is not read from either table; it is
			// null exactly when there is no relation row.
			const string SQL = @"
select
	t.[id] as [Id]
	,r.[id] as [peoplerelations_id]
	,t.[id] as [pptype_id]
	,case
		when r.[id] is null then null
		else ''
	end as [type_desc]
from [utPPLRelations] r
full outer join [utPPLType] t
 on r.[pptype_id] = t.[id]
;
";

			return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder __builder = new();
			__builder.Append("CommunicationTypeLexicon");
			__builder.Append(" { ");
			if (PrintMembers(__builder))
			{
				__builder.Append(' ');
			}
			__builder.Append('}');
			return __builder.ToString();
		}

		/// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

		/// <inheritdoc />
		public override int GetHashCode() => base.GetHashCode();

		/// <inheritdoc />
		public virtual bool Equals(CommunicationTypeLexicon? other) => ((object)this == (object?)other) || (base.Equals(other));
	}
}
