using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
	/// <summary>
	/// A case with its marketing info.
	/// </summary>
	/// <param name="Context">Potential table aliases: <c>cfv</c></param>
	internal record MatterCustomFieldValue_CaseMarketing : LegacyRecord<long>
	{
		/// <summary>
		/// The ID of a record in the case table.
		/// </summary>
		public required long MatterId { get; init; }
		
		/// <summary>
		/// The SeenOnTV custom field value.
		/// </summary>
		public required bool SeenOnTv { get; init; }
		
		/// <summary>
		/// The SeenOnTV_InfluenceDecision custom field value.
		/// </summary>
		public required bool SeenOnTv_InfluenceDecision { get; init; }
		
		/// <summary>
		/// The ReferralSourceType custom field value in English.
		/// </summary>
		public required string ReferralSourceType_English { get; init; }
		
		/// <summary>
		/// The ReferralSourceType custom field value in Spanish.
		/// </summary>
		public required string ReferralSourceType_Spanish { get; init; }
		
		/// <summary>
		/// The ReferralSource custom field value.
		/// </summary>
		public required string ReferralSource { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The English referral type is shown in the debugger view, and it is null-forgiven
			// even when the join finds no match.
			return base.GetDebuggerDisplayBuilder(Builder).Type.Add(ReferralSourceType_English);
		}

		/// <summary>
		/// Turns one joined row into a marketing record; column names follow the query aliases
		/// below.
		/// </summary>
		private static MatterCustomFieldValue_CaseMarketing Parser(DataReaderParserContext Context)
		{
			return new()
			{
				Id = Context.TryParseLong("CustomFieldValueID"),
				MatterId = Context.TryParseLong("MatterID"),
				SeenOnTv = Context.TryParseBool("SeenOnTV"),
				SeenOnTv_InfluenceDecision = Context.TryParseBool("SeenOnTV_InfluenceDecision"),
				ReferralSourceType_English = Context.TryParseString("ReferralSourceType_English", true)!,
				ReferralSourceType_Spanish = Context.TryParseString("ReferralSourceType_Spanish", true)!,
				ReferralSource = Context.TryParseString("ReferralSource", true)!,
			};
		}

		/// <param name="ConnectionString">The connection string to connect to the app data.</param>
		/// <param name="ConnectionType">The connection type to connect to the app data.</param>
		/// <param name="Token">A cancellation token.</param>
		public static IAsyncEnumerable<MatterCustomFieldValue_CaseMarketing> ListAsync
			(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The CASE expressions map a stored '-1' to 'true' and every other value, null
			// included, to 'false', so the flags are always plain booleans.
			const string RawSql = """
				SELECT
					cfv.CustomFieldValueID
					, cfv.MatterID
					, case when cfb.SeenOnTV = '-1' then 'true' else 'false' end as SeenOnTV
					, case when cfb.SeenOnTV_InfluenceDecision = '-1' then 'true' else 'false' end as SeenOnTV_InfluenceDecision
					, rst.ReferralSourceType_English
					, rst.ReferralSourceType_Spanish
					, cfb.ReferralSource
				FROM
					custom_Marketing_Case as cfb
				LEFT OUTER JOIN
					CustomFieldValue as cfv
				ON
					(cfb.UDF_ANSI_NULL = cfv.UDF_ANSI_NULL and cfb.flagIsMatter = cfv.flagIsMatter and cfb.recordID = cfv.recordID and cfb.customFieldID = cfv.customFieldID)
				LEFT OUTER JOIN
					ReferralSourceType as rst
				ON
					(cfb.ReferralSourceType = rst.ReferralSourceTypeID)
				""";
			// Rows are streamed one at a time rather than loaded as a whole, and the token is
			// passed on so a long read can be cancelled.
			return LegacyParser.ListAsync<MatterCustomFieldValue_CaseMarketing>(ConnectionString, ConnectionType, Parser, RawSql, Token);
		}
	}
}
