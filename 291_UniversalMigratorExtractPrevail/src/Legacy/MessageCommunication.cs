/*
 * Reads message communication rows into MessageCommunication records, which carry a creation stamp
 * but no update fields. ListAsync gives SqlListMessageCommunications and Parser to
 * LegacyParser.ListAsync. Parser maps the matter, link, document, folder and description columns,
 * and merges the recipient columns into ToUserIds.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Prevail.Legacy.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	internal record MessageCommunication : CreatedRecord
	{
		/// <summary>
		/// Recipient user ids, merged from the AGENT and RCV_OTHER_ID columns.
		/// </summary>
		public required ImmutableArray<String> ToUserIds { get; init; }

		public required String? Folder { get; init; }

		public required String? MatterId { get; init; }

		public required String? DocumentId { get; init; }

		public required String? LinkId { get; init; }

		public required String? Description { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		}

		private static MessageCommunication Parser(DataReaderParserContext Context)
		{
			// The recipient list starts empty and takes the AGENT value first, then the split
			// RCV_OTHER_ID entries, and blanks are filtered out. For example, AGENT "u1" and
			// RCV_OTHER_ID "u2;;u3" give ["u1", "u2", "u3"].
			var Value = new MessageCommunication
			{
				Id = Context.TryParseId(Resources.Medical_ID),
				MatterId = Context.TryParseString(Resources.M_ID, true),
				LinkId = Context.TryParseString(Resources.unique_id, true),
				DocumentId = Context.TryParseString(Resources.DOCUMENT_ID, true),
				Folder = Context.TryParseString(Resources.FILE_CODE, true),
				Description = Context.TryParseString(Resources.details_of_app, true),
				ToUserIds = new List<String?>(Array.Empty<String>())
					{
						Context.TryParseString(Resources.AGENT, true),
						Context.TryParseString(Resources.RCV_OTHER_ID, true)
							.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
					}
					.WhereIsNotBlank()
					.ToImmutableArray(),
				Created_At = Context.TryParseCreatedAt(Resources.CreatedAt),
				Created_By = Context.TryParseCreatedBy (Resources.CreatedBy),
			};
			return Value;
		}

		public static IAsyncEnumerable<MessageCommunication> ListAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			var Sql = Resources.SqlListMessageCommunications;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
