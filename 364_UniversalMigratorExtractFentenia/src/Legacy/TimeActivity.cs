using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static System.IEnumerableExtensions;
using static UniversalMigrator.Extract.FenteniaCloud.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
	/// <summary>
	/// Represents a single value on a time slip.
	/// </summary>
	/// <remarks>
	/// Based on [Value] [FenteniaProdRO].[dbo].[TimeActivity], but renamed for clarity.
	/// </remarks>
	internal record TimeActivity :
		BaseRecord
	{
		/// <summary>
		/// The quantity of time in this activity.
		/// </summary>
		/// <remarks>
		/// Probably based on ([ValueMinutes]/60).
		/// </remarks>
		public required TimeSpan Duration { get; init; }
		/// <summary>
		/// The exact quantity of time in this activity.
		/// </summary>
		/// <remarks>
		/// Probably based on ([ValueExact]/60).
		/// </remarks>
		public required TimeSpan Duration_Exact { get; init; }

		/// <summary>
		/// The fixed cost of this activity.
		/// </summary>
		/// <remarks>
		/// Fixed-price activities are not scaled by the duration.  Instead it is always charged at this rate;
		/// real activities, which default to a value of 0 here, are scaled by the duration.
		/// </remarks>
		public required decimal FlatRateValue { get; init; }
		/// <summary>
		/// The matter for which the activity was charged.
		/// </summary>
		/// <remarks>
		/// Based on :[MatterIdentifier] [FenteniaProdRO].[dbo].[TimeActivity] -> [FenteniaProdRO].[dbo].[Matter]:[matteridentifier].
		/// </remarks>
		public required Guid? MatterId { get; init; }
		/// <summary>
		/// The invoice on which the activity was charged.
		/// </summary>
		/// <remarks>
		/// Based on :[BillIdentifier] [FenteniaProdRO].[dbo].[TimeActivity] -> [FenteniaProdRO].[dbo].[Bill]:[BillIdentifier].
		/// </remarks>
		public required Guid? InvoiceId { get; init; }
		/// <summary>
		/// The user who performed the activity, which can be altered for billing purposes.
		/// </summary>
		/// <remarks>
		/// Based on :[OutLawUserIdentifier] [FenteniaProdRO].[dbo].[TimeActivity] -> [FenteniaProdRO].[dbo].[OutLawUser]:[OutLawUserIdentifier].
		/// </remarks>
		public required Guid? UserId { get; init; }
		/// <summary>
		/// The billing rate template applied to the activity.
		/// </summary>
		/// <remarks>
		/// Based on :[UserBillingRateIdentifier] [FenteniaProdRO].[dbo].[TimeActivity].
		/// </remarks>
		public required Guid? TimeActivityTemplateId { get; init; }
		/// <summary>
		/// The date and time on which the time was performed.
		/// </summary>
		/// <remarks>
		/// Based on :[DisplayTime] [FenteniaProdRO].[dbo].[TimeActivity].
		/// </remarks>
		public required DateTime? DisplayDate { get; init; }
		/// <summary>
		/// Free text providing a description of the activity.
		/// </summary>
		/// <remarks>
		/// Based on :[Description] [FenteniaProdRO].[dbo].[TimeActivity].
		/// </remarks>
		public required string? Description { get; init; }
		/// <summary>
		/// The monetary value of this activity.
		/// </summary>
		/// <remarks>
		/// Well, partly.  May be incorrect to just assume this column, because we still need to
		/// apply the invoice time slip template value.
		/// Based on :[TotalAmountCharged] [FenteniaProdRO].[dbo].[TimeActivity].
		/// </remarks>
		public required decimal TotalAmount { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
			;

		/// <summary>
		/// A fields parser.
		/// </summary>
		private static TimeActivity Parser(DataReaderParserContext Context)
			=> new()
			{
				// The query selects no id or names, so they are read only where the result has them.
				Id = Context.ColumnNames.Contains("Identifier") ? Context.Id() : default,
				DisplayName = Context.ColumnNames.Contains("DisplayName") ? Context.DisplayName() : null,
				DisplayText = Context.ColumnNames.Contains("DisplayText") ? Context.DisplayText() : null,
				Created_At_Utc = Context.Created_At(),
				Updated_At_Utc = Context.Updated_At(),
				Created_By = Context.Created_By("CreatedByOutLawUserIdentifier"),
				Updated_By = Context.Updated_By("LastModifiedByOutLawUserIdentifier"),
				// activity fields
				MatterId = Context.MatterId(),
				InvoiceId = Context.InvoiceId(),
				UserId = Context.UserId(),
				TimeActivityTemplateId = Context.TimeActivityTemplateId(),
				TotalAmount = Context.TryParseDecimal("TotalAmountCharged"),
				Duration = Context.TryParseTimeSpan("ValueMinutes"),
				Duration_Exact = Context.TryParseTimeSpan("ValueExact"),
				FlatRateValue = Context.TryParseDecimal("ValueConvenienceCharge"),
				DisplayDate = Context.DisplayDate(),
				Description = Context.Description(),
			};

		/// <summary>
		/// Selects records from the database.
		/// </summary>
		public static IAsyncEnumerable<TimeActivity> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default
			)
			=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
@"
SELECT TOP 100 [OutLawUserIdentifier]
							      ,[ResponsibleLawyerId]
							      ,[AssistantId]
							      ,[MatterIdentifier]
							      ,[BillIdentifier]
							      ,[TimeActivityInHundredthsOfAnHour]
							      ,[TimeActivityInHundredthsOfAnHourRounded]
							      ,[ValueMinutes]
							      ,[ValueExact]
							      ,[ValueConvenienceCharge]
							      ,[FinalBillSequence]
							      ,[CreatedByOutLawUserIdentifier]
							      ,[CreatedDate]
							      ,[MarkedForDeleteByOutLawUserIdentifier]
							      ,[MarkedForDeleteDate]
							      ,[UnMarkedForDeleteByOutLawUserIdentifier]
							      ,[UnMarkedForDeleteDate]
							      ,[DeleteByOutLawUserIdentifier]
							      ,[DeleteDate]
							      ,[BillingStaffCompensationId]
							      ,[LastModifiedByOutLawUserIdentifier]
							      ,[LastModified]
							      ,[CheckedToFinalBillingSequence]
							      ,[OriginalDateCreated]
							      ,[DisplayTime]
							      ,[InReview]
							      ,[InReviewChangedDate]
							      ,[ReviewByAssistantIdentifier]
							      ,[InReviewChangedByOutLawUserIdentifier]
							      ,[ReviewedDate]
							      ,[ReviewedByOutLawUserIdentifier]
							      ,[ReviewedByAssistantIdentifier]
							      ,[OffsetTimeUtc]
							      ,[BillingExportedDate]
							      ,[TotalAmountCharged]
							      ,[BillIdentifierForLastSnapshot]
							      ,[EventPerformed]
							      ,[Description]
							      ,[ArchivableItemBase]
							      ,[UserBillingRateIdentifier]
							      ,[Reviewed]
							      ,[BilledLinkInvalid]
							      ,[MatterStageIdentifier]
							      ,[MatterTypeTerminologyIdentifier]
							      ,[AllocationDispute]
							      ,[DisputeReason]
							      ,[AllocationApprovalDate]
							      ,[AccrualImmaterial]
							      ,[DisputedDate]
							      ,[DisputedByOutLawUserIdentifier]
							      ,[OriginalBillIdentifier]
							      ,[SnapShotImmaterial]
							      ,[DisputedReason]
							      ,[UsageSourceIdentifier]
							      ,[ExtendedHoursClassifier]
							  FROM [FenteniaProdRO].[dbo].[TimeActivity]
						 WHERE [BillIdentifier] IS NOT NULL
						   AND [BillIdentifier] NOT IN (SELECT BillIdentifier FROM [FenteniaProdRO].[dbo].[Bill]);

SELECT *
  FROM [FenteniaProdRO].[dbo].[TimeActivity];
",
				Token)
				.WhereIsNotDefault();

		/// <inheritdoc/>
		public override string ToString()
		{
			// Builds the same "TypeName { members }" shape as the default record ToString, so log
			// and debugger output stays consistent with the other legacy records.
			var Builder = new StringBuilder();

			Builder.Append(nameof(TimeActivity));
			Builder.Append(" { ");

			// PrintMembers returns true when it wrote at least one member; the extra space is only
			// added then, so the result reads "TimeActivity { ... }" rather than "TimeActivity {}"
			// with a stray space.
			if (this.PrintMembers(Builder))
				Builder.Append(' ');

			Builder.Append('}');

			return Builder.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// The base record writes its own members first and returns true only if it wrote any;
			// the comma is added only in that case, so the first member here is never preceded by
			// a dangling separator.
			if (base.PrintMembers(builder))
				builder.Append(", ");

			// Members are written in a fixed order that matches the declaration order, so two
			// dumps of the same record can be compared line by line.
			builder.Append($"{nameof(Duration)} = ");
			builder.Append(this.Duration.ToString());
			builder.Append($", {nameof(Duration_Exact)} = ");
			builder.Append(this.Duration_Exact.ToString());

			builder.Append($", {nameof(FlatRateValue)} = ");
			builder.Append(this.FlatRateValue.ToString());
			builder.Append($", {nameof(MatterId)} = ");
			// A nullable Guid prints as an empty string when it has no value, so a missing link
			// shows as "MatterId = " with nothing after it.
			builder.Append(this.MatterId.ToString());
			builder.Append($", {nameof(InvoiceId)} = ");
			builder.Append(this.InvoiceId.ToString());
			builder.Append($", {nameof(UserId)} = ");
			builder.Append(this.UserId.ToString());
			builder.Append($", {nameof(TimeActivityTemplateId)} = ");
			builder.Append(this.TimeActivityTemplateId.ToString());
			builder.Append($", {nameof(DisplayDate)} = ");
			// A null DisplayDate also prints as empty; this covers dates that DisplayDate() turned
			// into null because they lay at or beyond the unknown-date limits.
			builder.Append(this.DisplayDate.ToString());
			builder.Append($", {nameof(Description)} = ");
			// Description is appended as a string, and appending a null string adds nothing, so a
			// missing description leaves "Description = " blank instead of throwing.
			builder.Append(this.Description);
			builder.Append($", {nameof(TotalAmount)} = ");
			builder.Append(this.TotalAmount.ToString());

			// Always true, because this override always writes at least Duration; callers rely on
			// this to add the closing space.
			return true;
		}


		#region Copy Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TimeActivity()
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		[SetsRequiredMembers]
		protected TimeActivity(TimeActivity original)
			: base(original)
		{
			// This copy constructor backs `with` expressions. Every property declared on this
			// record must be copied here, or a `with` copy silently resets it to its default (zero
			// TimeSpan, zero decimal, null link).
			this.Duration = original.Duration;
			this.Duration_Exact = original.Duration_Exact;

			// FlatRateValue is copied on its own because a non-zero value means a fixed charge
			// that is not scaled by Duration.
			this.FlatRateValue = original.FlatRateValue;

			// The links are copied as they are, including null, so a copy keeps exactly the same
			// missing links as the source row.
			this.MatterId = original.MatterId;
			this.InvoiceId = original.InvoiceId;
			this.UserId = original.UserId;
			this.TimeActivityTemplateId = original.TimeActivityTemplateId;
			this.DisplayDate = original.DisplayDate;
			this.Description = original.Description;
			this.TotalAmount = original.TotalAmount;
		}
		#endregion
	}
}
