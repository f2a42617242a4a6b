/*
 * Reads assistant links from [utpplAssistants] and turns each into an immutable record holding the
 * assisted person's key, the assistant's key and the two audit timestamps. ListAsync passes the
 * SQL and the private Parser to __CustomParser.ListAsync, and Parser reads the columns by the
 * names the query selects. ToString, PrintMembers, GetHashCode and Equals all cover both keys and
 * both timestamps, so two links between the same people with different timestamps are not equal.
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
	/// Represents an association between two contacts designating one contact as the assistant of another contact.
	/// </summary>
	internal partial record ContactRelatedAssistant : LegacyRecord<long>
	{
		/// <summary>
		/// The person to whom the person being used is assisting ([people] table).
		/// </summary>
		public required long ContactId { get; init; }

		/// <summary>
		/// The Person whose assistant ([people] table).
		/// </summary>
		public required long AssistantContactId { get; init; }

		/// <summary>
		/// The date and time UTC the record was created.
		/// </summary>
		public required DateTime? Created_At_Utc { get; init; }

		/// <summary>
		/// The date and time UTC the record was last updated.
		/// </summary>
		public required DateTime? Updated_At_Utc { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);

		/// <summary>
		/// MP_People_ID is read into ContactId and Ass_People_ID into AssistantContactId; swapping
		/// them reverses which person is the assistant. The two keys go through different context
		/// helpers, PeopleId and TryParseLong.
		/// </summary>
		private static ContactRelatedAssistant Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(static key => key.Id),
				ContactId = Context.PeopleId(static key => key.MP_People_ID),
				AssistantContactId = Context.TryParseLong(static key => key.Ass_People_ID),
				Created_At_Utc = Context.Created_At_Utc(static key => key.CreatedDate),
				Updated_At_Utc = Context.Updated_At_Utc(static key => key.LastUpdatedDate)
			};

		/// <summary>
		/// Lists all records from the source.
		/// </summary>
		public static IAsyncEnumerable<ContactRelatedAssistant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Both key columns must be non-null because ContactId and AssistantContactId are
			// non-nullable longs, while the timestamps may be null, matching the nullable
			// properties. [Id] is selected under its own name, so Parser's Id selector needs no
			// alias.
			const string SQL = @"select [Id], [Ass_People_ID], [MP_People_ID], [CreatedDate], [LastUpdatedDate] from [utpplAssistants] where [Ass_People_ID] is not null and [MP_People_ID] is not null;";

			return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder __builder = new();
			__builder.Append("ContactRelatedAssistant");
			__builder.Append(" { ");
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
			// The comma is written only if the base printed members; the fields then follow in
			// declaration order.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append(nameof(ContactId));
			builder.Append(" = ");
			builder.Append(ContactId.ToString());
			builder.Append(", ");
			builder.Append(nameof(AssistantContactId));
			builder.Append(" = ");
			builder.Append(AssistantContactId.ToString());
			builder.Append(", ");
			builder.Append(nameof(Created_At_Utc));
			builder.Append(" = ");
			// A null timestamp prints as an empty string, because Nullable<DateTime>.ToString
			// returns empty when there is no value, giving e.g. "Created_At_Utc = , Updated_At_Utc
			// = ".
			builder.Append(Created_At_Utc.ToString());
			builder.Append(", ");
			builder.Append(nameof(Updated_At_Utc));
			builder.Append(" = ");
			builder.Append(Updated_At_Utc.ToString());
			return true;
		}

		/// <inheritdoc />
		public override int GetHashCode() => (((((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(ContactId)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(AssistantContactId)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Utc)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Utc);

		/// <inheritdoc />
		public virtual bool Equals(ContactRelatedAssistant? other) => ((object)this == (object?)other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(ContactId, other.ContactId) && EqualityComparer<long>.Default.Equals(AssistantContactId, other.AssistantContactId) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Utc, other.Created_At_Utc) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Utc, other.Updated_At_Utc));
	}
}
