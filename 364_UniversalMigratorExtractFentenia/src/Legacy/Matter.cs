/*
 * Turns rows of the legacy MATTER table into Matter records. Stage, practice area, office and
 * responsible user columns are resolved into Guid references through the parser context. ListAsync
 * pairs a fixed query with Parser through LegacyParser.ListAsync, and WhereIsNotDefault filters
 * the resulting stream.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Matter : BaseRecord
{
	public required Guid? PracticeAreaId { get; init; }

	public required Guid? MatterStageId { get; init; }

	public required Guid? ResponsibleAttorneyUserId { get; init; }

	public required Guid? OfficeId { get; init; }

	public required string Name_Short { get; init; }

	public required string Name_Long { get; init; }

	public required string Description { get; init; }

	public required string Summary { get; init; }

	public required bool IsActive { get; init; }

	public required bool IsBillable { get; init; }

	public required string ClientReferenceCode { get; init; }

	public required string MatterReferenceCode { get; init; }

	public required DateTime? Opened_At { get; init; }

	public required DateTime? Closed_At { get; init; }

	public required string Folder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static Matter Parser(DataReaderParserContext Context)
	{
		return new Matter()
		{
			Id = Context.Id("M_UNIQNUM"),
			DisplayName = Context.DisplayName("M_BYOURREF"),
			DisplayText = Context.DisplayText("M_BYOURREF"),
			Created_At_Utc = Context.Created_At("M_OPENED"),
			Updated_At_Utc = Context.Updated_At("M_OPENED"),
			Created_By = Context.Created_By("M_INITIALS"),
			Updated_By = Context.Updated_By("M_INITIALS"),
			Name_Short = Context.TryParseString("M_FILENUMBER", true),
			Name_Long = Context.TryParseString("M_NAME", true),
			Description = Context.TryParseString("M_DESCRIPTION", true),
			Summary = Context.TryParseString("M_SUMMARY", true),
			IsActive = Context.TryParseDateTime("M_CLOSED").OldIsNull() == null,
			ClientReferenceCode = Context.TryParseString("M_BYOURREF", true),
			MatterReferenceCode = Context.TryParseString("M_THEIRREF", true),
			Opened_At = Context.TryParseDateTime("M_OPENED"),
			Closed_At = Context.TryParseDateTime("M_CLOSED").OldIsNull(),
			Folder = Context.TryParseString("M_FOLDER", true),
			IsBillable = Context.TryParseBool("M_WORKINPROGRESS"),
			MatterStageId = Context.MatterStatusId("M_MS_UNIQNUM"),
			PracticeAreaId = Context.PracticeAreaId("M_P_UNIQNUM"),
			OfficeId = Context.ForeignKey("M_OFFICE"),
			ResponsibleAttorneyUserId = Context.ResponsibleUserId("M_USER_RESPONSIBLE"),
		};
	}

	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = """
			SELECT *
			FROM MATTER
			ORDER BY
			    M_UNIQNUM;
			""";

		return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, Query, Token)
			.WhereIsNotDefault();
	}
}
