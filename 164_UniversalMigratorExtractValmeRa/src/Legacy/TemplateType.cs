/*
 * Reads TmpVw00 legacy rows into immutable CommonTemplate records. Each record holds a type letter
 * mapped to time entry, expense entry or an unidentified kind, along with a GL account id, a
 * reference code, a subject, a description and active and billable flags. ListAsync passes the
 * view SQL and the private Parser delegate to LegacyParser.ListAsync. Parser maps the type letter
 * through TemplateTypes.Parse.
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
	internal static class TemplateTypes
	{
		/// <summary>
		/// The input is upper-cased first, so "h" and "H" both give TimeEntry and "d" gives
		/// ExpenseEntry. Any text other than the five listed letters gives Unknown, and a null
		/// Input throws in ToUpperInvariant.
		/// </summary>
		public static TemplateType Parse(string Input)
			=> Input.ToUpperInvariant() switch
			{
				"A" => TemplateType.Unknown_A,
				"D" => TemplateType.ExpenseEntry,
				"E" => TemplateType.Unknown_E,
				"H" => TemplateType.TimeEntry,
				"X" => TemplateType.Unknown_X,
				_   => TemplateType.Unknown,
			};
	}

	[LegacyTable("TmpVw00")]
	internal record CommonTemplate : LegacyBase
	{
		private readonly TemplateType templateType;
		[LegacyColumn("TmpType")] public required TemplateType TemplateType { get => this.templateType; init => this.templateType = value; }
		private readonly string gLAccountId;
		[LegacyColumn("ExpDef", Sentinel = "000000")] public required string GLAccountId { get => this.gLAccountId; init => this.gLAccountId = value; }
		private readonly string referenceCode;
		[LegacyColumn("IdxCde")] public required string ReferenceCode { get => this.referenceCode; init => this.referenceCode = value; }
		private readonly string subject;
		[LegacyColumn("Title")] public required string Subject { get => this.subject; init => this.subject = value; }
		private readonly string description;
		[LegacyColumn("Desc")] public required string Description { get => this.description; init => this.description = value; }
		private readonly bool isActive;
		[LegacyColumn("XclStts")] public required bool IsActive { get => this.isActive; init => this.isActive = value; }
		private readonly bool isBillable;
		[LegacyColumn("NbilSts")] public required bool IsBillable { get => this.isBillable; init => this.isBillable = value; }

		/// <summary>
		/// Appends the reference code, subject and description after what the base builder already
		/// shows.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.ReferenceCode, this.Subject, this.Description);

		/// <summary>
		/// The type letter is read with TyrParseId, not TryParseString as in CommonNote, and is
		/// then mapped by TemplateTypes.Parse. IsActive comes from XclStts through
		/// Context.IsActive, and IsBillable comes from NbilSts through TryParseBool. All properties
		/// are required, so every new one must be set here.
		/// </summary>
		private static CommonTemplate Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(CommonTemplate_Columns.RowId),
				TemplateType = TemplateTypes.Parse(Context.TyrParseId(CommonTemplate_Columns.TmpType)),
				GLAccountId = Context.TyrParseId(CommonTemplate_Columns.ExpDef),
				ReferenceCode = Context.ReferenceCode(CommonTemplate_Columns.IdxCde),
				Subject = Context.TryParseString(CommonTemplate_Columns.Title),
				Description = Context.TryParseString(CommonTemplate_Columns.Desc),
				IsActive = Context.IsActive(CommonTemplate_Columns.XclStts),
				IsBillable = Context.TryParseBool(CommonTemplate_Columns.NbilSts),
			};
		/// <summary>
		/// Only chooses the view statement; row reading, parsing and cancellation through Token are
		/// handled by LegacyParser.ListAsync.
		/// </summary>
		public static IAsyncEnumerable<CommonTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = CommonTemplate_SQL.ViewStatement;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}
