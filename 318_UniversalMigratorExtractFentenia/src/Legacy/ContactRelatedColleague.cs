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
	/// Represents an association between two contacts designating one contact as the colleague of another contact. Practically, this means they work at the same organization.
	/// </summary>
	internal partial record ContactRelatedColleague : LegacyRecord<long>
	{
		/// <summary>
		/// The person to who the second person is colleague of. ([people] table).
		/// </summary>
		public required long ContactId { get; init; }

		/// <summary>
		/// The Person whose colleague ([people] table).
		/// </summary>
		public required long ColleagueContactId { get; init; }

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
		/// ContactId is read through PeopleId and ColleagueContactId through TryParseLong. Both
		/// non-nullable properties depend on the SQL filtering out null ids.
		/// </summary>
		private static ContactRelatedColleague Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(static key => key.Id),
				ContactId = Context.PeopleId(static key => key.MP_People_ID),
				ColleagueContactId = Context.TryParseLong(static key => key.Col_People_ID),
				Created_At_Utc = Context.Created_At_Utc(static key => key.CreatedDate),
				Updated_At_Utc = Context.Updated_At_Utc(static key => key.LastUpdatedDate)
			};

		/// <summary>
		/// Lists all records from the source.
		/// </summary>
		public static IAsyncEnumerable<ContactRelatedColleague> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Rows missing either person id are excluded, so every record links two people. The
			// link is stored one way, from MP_People_ID to Col_People_ID, and the reverse row is
			// not produced here.
			const string SQL = @"select [Id], [Col_People_ID], [MP_People_ID], [CreatedDate], [LastUpdatedDate] from [utpplColleagues] where [Col_People_ID] is not null and [MP_People_ID] is not null;";

			// The query is deferred until enumeration and respects Token.
			return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			StringBuilder __builder = new();
			__builder.Append("ContactRelatedColleague");
			__builder.Append(" { ");
			// The output has the form "ContactRelatedColleague { ... }", with the space added only
			// after printed members.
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
			// The separator is written only if the base record printed members.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append(nameof(ContactId));
			builder.Append(" = ");
			// The order is ContactId then ColleagueContactId, the same order GetHashCode and
			// Equals use.
			builder.Append(ContactId.ToString());
			builder.Append(", ");
			builder.Append(nameof(ColleagueContactId));
			builder.Append(" = ");
			builder.Append(ColleagueContactId.ToString());
			builder.Append(", ");
			builder.Append(nameof(Created_At_Utc));
			builder.Append(" = ");
			// Null timestamps print as empty strings.
			builder.Append(Created_At_Utc.ToString());
			builder.Append(", ");
			builder.Append(nameof(Updated_At_Utc));
			builder.Append(" = ");
			builder.Append(Updated_At_Utc.ToString());
			return true;
		}

		/// <inheritdoc />
		public override int GetHashCode() => (((((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(ContactId)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(ColleagueContactId)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Utc)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Utc);

		/// <inheritdoc />
		public virtual bool Equals(ContactRelatedColleague? other) => ((object)this == (object?)other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(ContactId, other.ContactId) && EqualityComparer<long>.Default.Equals(ColleagueContactId, other.ColleagueContactId) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Utc, other.Created_At_Utc) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Utc, other.Updated_At_Utc));
	}
}
