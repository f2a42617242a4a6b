/*
 * Reads the rows of [utPPLRelatedFile] that name a communication and turns each into an immutable
 * record that pairs a matter key with a communication key. ListAsync hands the SQL and the private
 * Parser to __CustomParser.ListAsync, so the column names selected in the query must match the
 * names used in Parser's selectors. ToString and PrintMembers render the two keys after whatever
 * the base record prints.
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
	/// Records the association between matters and an email or phone record.
	/// </summary>
	internal partial record CommunicationRelatedMatter : LegacyRecord<long>
	{
		/// <summary>
		/// The matter primary key ([files] table).
		/// </summary>
		public required long MatterId { get; init; }

		/// <summary>
		/// The email or phone call primary key ([peoplerelations] table).
		/// </summary>
		public required long CommunicationId { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Postfix.AddExpression(this.MatterId, static key => key.Convert(nameof(MatterId)))
				.Postfix.AddExpression(this.CommunicationId, static key => key.Convert(nameof(CommunicationId)));

		/// <summary>
		/// Builds one record from the current row. Each selector names a column of the query in
		/// ListAsync, so renaming a column there needs the same change here.
		/// </summary>
		private static CommunicationRelatedMatter Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(static key => key.Id),
				MatterId = Context.FileId(static key => key.file_id),
				CommunicationId = Context.TryParseLong(static key => key.peoplerelations_id)
			};

		/// <summary>
		/// Lists all records from the source.
		/// </summary>
		public static IAsyncEnumerable<CommunicationRelatedMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Rows with a null [peoplerelations_id] are dropped here because CommunicationId is a
			// non-nullable long. [id] is aliased to [Id] to match the selector in Parser.
			const string SQL = @"select [id] as [Id], [file_id], [peoplerelations_id] from [utPPLRelatedFile] where [peoplerelations_id] is not null;";

			return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder __builder = new();
			__builder.Append("CommunicationRelatedMatter");
			__builder.Append(" { ");
			// PrintMembers here always returns true, so the output always ends with a space before
			// the brace, e.g. ending "MatterId = 5, CommunicationId = 9 }".
			if (PrintMembers(__builder))
			{
				__builder.Append(' ');
			}
			__builder.Append('}');
			return __builder.ToString();
		}

		/// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder)
		{
			// The separator is added only when the base record printed something, so the keys
			// never start with a stray comma.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append(nameof(MatterId));
			builder.Append(" = ");
			builder.Append(MatterId.ToString());
			builder.Append(", ");
			builder.Append(nameof(CommunicationId));
			builder.Append(" = ");
			builder.Append(CommunicationId.ToString());
			return true;
		}

		/// <inheritdoc />
		public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(MatterId)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(CommunicationId);

		/// <inheritdoc />
		public virtual bool Equals(CommunicationRelatedMatter? other) => ((object)this == (object?)other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(MatterId, other.MatterId) && EqualityComparer<long>.Default.Equals(CommunicationId, other.CommunicationId));
	}
}
