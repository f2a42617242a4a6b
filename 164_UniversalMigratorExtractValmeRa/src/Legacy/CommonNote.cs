/*
 * Reads CmnNote legacy rows into immutable CommonNote records that carry a parent kind, a parent
 * reference code, a date and a description. ListAsync passes the view SQL and the private Parser
 * delegate to LegacyParser.ListAsync. Parser turns the type code text into a parent type through
 * CommonNoteParentTypes.Parse.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Attributes;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable CommentTypo
// ReSharper disable StringLiteralTypo

namespace UniversalMigrator.Extract.ValmeRa.Legacy
{
	internal static class CommonNoteParentTypes
	{
		/// <summary>
		/// The input is upper-cased before matching, so "mat" becomes "MAT" and gives Matter. Any
		/// other code gives Unknown, and Input must not be null because ToUpperInvariant is called
		/// on it.
		/// </summary>
		public static CommonNoteParentType Parse(string Input)
			=> Input.ToUpperInvariant() switch
			{
				"CON" => CommonNoteParentType.Contact,
				"MAT" => CommonNoteParentType.Matter,
				"VEN" => CommonNoteParentType.Vendor,
				_     => CommonNoteParentType.Unknown,
			};
	}

	[LegacyTable("CmnNote")]
	internal record CommonNote : LegacyBase
	{
		private readonly CommonNoteParentType parentType;
		[LegacyColumn("TypCDE")] public required CommonNoteParentType ParentType { get => this.parentType; init => this.parentType = value; }
		private readonly string parentReferenceCode;
		[LegacyColumn("IdxCde", Sentinel = "00000")] public required string ParentReferenceCode { get => this.parentReferenceCode; init => this.parentReferenceCode = value; }
		private readonly DateOnly? date;
		[LegacyColumn("NteDte")] public required DateOnly? Date { get => this.date; init => this.date = value; }
		private readonly string description;
		[LegacyColumn("Desc")] public required string Description { get => this.description; init => this.description = value; }

		/// <summary>
		/// Keeps whatever the base builder shows and adds the description as extra data.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Description);

		/// <summary>
		/// Every property is required, so this initializer must set each one, and any new required
		/// member has to be added here as well.
		/// </summary>
		private static CommonNote Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(CommonNote_Columns.RowId),
				ParentType = CommonNoteParentTypes.Parse(Context.TryParseString(CommonNote_Columns.TypCDE)),
				ParentReferenceCode = Context.TyrParseId(CommonNote_Columns.IdxCde),
				Date = Context.ESIParseDate(CommonNote_Columns.NteDte),
				Description = Context.TryParseString(CommonNote_Columns.Desc),
			};
		/// <summary>
		/// Only picks the view statement; reading rows and honouring Token are left to
		/// LegacyParser.ListAsync.
		/// </summary>
		public static IAsyncEnumerable<CommonNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = CommonNote_SQL.ViewStatement;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}
