/*
 * Builds the exceptions raised when stored or migrated data fails a check; the two Assert helpers
 * throw, and every other method returns an exception for the caller to throw. Value checks wrap
 * the bad value in ValueNotSupportedException with an SQL invalid-value or missing-value code. The
 * message names the property, which CallerArgumentExpression fills with the source text of the
 * caller's argument. Each Missing* reference helper chooses a packet type and calls
 * MissingReference<TPacket>.WithId. That call looks up the packet's table name and hands off to
 * the non-generic WithId, which formats a query-style message and a code ending in the table name.
 * MissingJoin does the same for join tables in a single line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Data.Packets;

namespace UniversalMigrator.Storage
{
	public static class FrameExceptions
	{
		/// <summary>
		/// Throws immediately rather than returning; Property defaults to the caller's expression
		/// for the checked string, so callers normally omit it.
		/// </summary>
		public static void AssertBlankIsInvalid(this string Value, [CallerArgumentExpression("Value")] string Property = null)
		{
			if (Value.IsBlank()) throw BlankIsInvalid(Value, Property);
		}

		/// <summary>
		/// Membership is tested with LINQ Contains, so the type's default equality decides; an
		/// empty ValidValues set rejects every value.
		/// </summary>
		public static void AssertIfInvalid<T>(T Value, IEnumerable<T> ValidValues, [CallerArgumentExpression("Value")] string Property = null)
		{
			if (ValidValues.Contains(Value) == false) throw InvalidEnum<T>(Value, ValidValues, Property);
		}

		/// <summary>
		/// For Property "Name" this gives the sentences "Name Missing." and "Value Must Be
		/// Specified." joined by JoinSpace; the blank value itself travels on the exception.
		/// </summary>
		public static Exception BlankIsInvalid(string Value, [CallerArgumentExpression("Value")] string Property = null)
		{
			string Message1 = $"{Property} Missing.";
			string Message2 = "Value Must Be Specified.";

			string Message = new string[] { Message1, Message2 }.JoinSpace();
			string Code = FrameErrorCodes.SQL_InvalidValue;

			return new ValueNotSupportedException<string>(Message, Code, Value);
		}

		/// <summary>
		/// Each value is wrapped in double quotes before joining, so values 1 and 2 become "1" and
		/// "2" in the list.
		/// </summary>
		public static string GetValidValuesMessage<T>(IEnumerable<T> Values)
		{
			string ValidValues = Values
				.Select(x => $"\"{x}\"")
				.JoinSeparator();

			return $"Valid Values Are {ValidValues}.";
		}

		/// <summary>
		/// Adds the list from GetValidValuesMessage after the invalid-value sentence, and keeps
		/// Value typed as T on the exception.
		/// </summary>
		public static Exception InvalidEnum<T>(T Value, IEnumerable<T> ValidValues, [CallerArgumentExpression("Value")] string Property = null)
		{
			string Message1 = $"{Property} Value \"{Value}\" Is Invalid.";
			string Message2 = GetValidValuesMessage(ValidValues);

			string Message = new string[] { Message1, Message2 }.JoinSpace();
			string Code = FrameErrorCodes.SQL_InvalidValue;

			return new ValueNotSupportedException<T>(Message, Code, Value);
		}

		public static Exception InvalidValue<T>(T Value, [CallerArgumentExpression("Value")] string Property = null)
		{
			string Message = $"{Property} Value \"{Value}\" Is Invalid.";
			string Code = FrameErrorCodes.SQL_InvalidValue;

			return new ValueNotSupportedException<T>(Message, Code, Value);
		}

		/// <summary>
		/// Produces the same message text as InvalidValue; only the SQL_MissingValue code tells the
		/// two apart.
		/// </summary>
		public static Exception MissingValue<T>(T Value, [CallerArgumentExpression("Value")] string Property = null)
		{
			string Message = $"{Property} Value \"{Value}\" Is Invalid.";
			string Code = FrameErrorCodes.SQL_MissingValue;

			return new ValueNotSupportedException<T>(Message, Code, Value);
		}

		// Document.

		public static Exception InvalidDocumentContentSize(long Expected, long Actual)
			=> new InvalidOperationException($"Document Content Size Expected \"{Expected}\" Found \"{Actual}");

		/// <summary>
		/// Returns a new MissingDocumentContentException on each call, for the caller to throw.
		/// </summary>
		public static Exception MissingDocumentContent()
		{
			return new MissingDocumentContentException();
		}

		// References.

		public static Exception MissingMatter(string Id)
		{
			// The reference helpers that follow share this shape: the packet type alone decides
			// which table name appears in the message and the code.
			return MissingReference<MatterPacket>.WithId(Id);
		}

		public static Exception MissingFinancialAccount(string Id)
		{
			return MissingReference<GlBankAccountPacket>.WithId(Id);
		}

		public static Exception MissingMatterStage(string Id)
		{
			return MissingReference<MatterStagePacket>.WithId(Id);
		}

		public static Exception MissingCustomFieldGroup(string Id)
		{
			return MissingReference<CustomFieldCategoryPacket>.WithId(Id);
		}

		public static Exception MissingCustomFieldDefinition(string Id)
		{
			return MissingReference<CustomFieldDefinitionPacket>.WithId(Id);
		}

		public static Exception MissingCustomFieldPreset(string Id)
		{
			return MissingReference<CustomFieldPresetPacket>.WithId(Id);
		}

		public static Exception MissingUserAuthor(string Id)
		{
			return MissingReference<UserPacket>.WithId(Id);
		}

		public static Exception MissingUserEditor(string Id)
		{
			// Reports the same UserPacket table as MissingUserAuthor and MissingUser, so the
			// resulting codes cannot tell these three cases apart.
			return MissingReference<UserPacket>.WithId(Id);
		}

		public static Exception MissingAuthor(string Value = null)
		{
			// Value defaults to null and is passed straight into MissingAuthorException.
			return new MissingAuthorException(Value);
		}

		public static Exception MissingEditor(string Value = null)
		{
			return new MissingEditorException();
		}

		public static Exception MissingUser(string Id)
		{
			return MissingReference<UserPacket>.WithId(Id);
		}

		public static Exception MissingUserCategory(string Id)
		{
			return MissingReference<UserCategoryPacket>.WithId(Id);
		}

		public static Exception MissingActivityTag(string Id)
		{
			return MissingReference<ActivityTagPacket>.WithId(Id);
		}

		public static Exception MissingContact(string Id)
		{
			return MissingReference<ContactPacket>.WithId(Id);
		}

		public static Exception MissingTag(string Id)
		{
			return MissingReference<TagPacket>.WithId(Id);
		}

		public static Exception MissingContactCategory(string Id)
		{
			return MissingReference<ContactCategoryPacket>.WithId(Id);
		}

		public static Exception MissingTaskEntry(string Id)
		{
			return MissingReference<TaskEntryPacket>.WithId(Id);
		}

		public static Exception MissingCommunication(string Id)
		{
			return MissingReference<CommunicationPacket>.WithId(Id);
		}

		public static Exception MissingPracticeArea(string Id)
		{
			return MissingReference<PracticeAreaPacket>.WithId(Id);
		}

		public static Exception MissingCalendarEntry(string Id)
		{
			return MissingReference<CalendarEntryPacket>.WithId(Id);
		}

		public static Exception MissingCalendarEntryCategory(string Id)
		{
			return MissingReference<CalendarEntryCategoryPacket>.WithId(Id);
		}

		public static Exception MissingDocumentFile(string Id)
		{
			return MissingReference<DocumentFilePacket>.WithId(Id);
		}

		public static Exception MissingDocumentFileVersion(string Id)
		{
			return MissingReference<DocumentFileVersionPacket>.WithId(Id);
		}

		public static Exception MissingDocumentFolder(string Id)
		{
			return MissingReference<DocumentFolderPacket>.WithId(Id);
		}

		public static Exception MissingDocumentCategory(string Id)
		{
			return MissingReference<DocumentCategoryPacket>.WithId(Id);
		}

		public static Exception MissingTaskEntryCategory(string Id)
		{
			return MissingReference<TaskEntryCategoryPacket>.WithId(Id);
		}

		public static Exception MissingInvoice(string Id)
		{
			return MissingReference<ArInvoicePacket>.WithId(Id);
		}

		public static Exception MissingTimeActivity(string Id)
		{
			return MissingReference<TimeActivityPacket>.WithId(Id);
		}

		public static Exception MissingExpenseActivity(string Id)
		{
			return MissingReference<ExpenseActivityPacket>.WithId(Id);
		}

		public static Exception MissingFeeActivity(string Id)
		{
			return MissingReference<FeeActivityPacket>.WithId(Id);
		}

		public static Exception MissingTimeActivityTemplate(string Id)
		{
			return MissingReference<TimeActivityTemplatePacket>.WithId(Id);
		}

		public static Exception MissingExpenseActivityTemplate(string Id)
		{
			return MissingReference<ExpenseActivityTemplatePacket>.WithId(Id);
		}

		public static Exception MissingFeeActivityTemplate(string Id)
		{
			return MissingReference<FeeActivityTemplatePacket>.WithId(Id);
		}

		public static Exception MissingRateClass(string Id)
		{
			return MissingReference<RateClassPacket>.WithId(Id);
		}

		public static Exception MissingNoteCategory(string Id)
		{
			return MissingReference<NoteCategoryPacket>.WithId(Id);
		}

		public static Exception MissingTextSnippet(string Id)
		{
			return MissingReference<TextSnippetPacket>.WithId(Id);
		}

		public static Exception MissingParent(string Value = null)
		{
			return new MissingParentException();
		}

		public static Exception CannotResolveEmailToUser(string Value, [CallerArgumentExpression("Value")] string Property = null)
		{
			// Uses the CannotResolveEmailToUser code rather than an SQL code; the message says the
			// address may match more than one user.
			string Message = $"{Property} Value \"{Value}\" Maybe More Than One Match.";
			string Code = FrameErrorCodes.CannotResolveEmailToUser;

			return new CannotResolveEmailToUserException(Message, Code, Value);
		}

		// ReferenceExceptions.

		public static class MissingReference
		{
			/// <summary>
			/// The lines below are query-like text for the message only; nothing here runs them,
			/// and Id and TableName are inserted as given.
			/// </summary>
			public static Exception WithId(string Id, string TableName)
			{
				// NOT_FOUND.

				string[] Lines = new string[]
				{
					"A Select Query Within The Database Failed (1a) |",
					@$"SELECT {TableName} INNER JOIN [models] ON ({FrameInternalNames.GenericId} = ""{Id}"") WHERE (S0.{FrameInternalNames.GenericId} IS NOT NULL) AND NOT(S10.{FrameInternalNames.PacketStatus} = ""{PacketStatus.Deleted}""",
					"A Do Until Command Within The Database Failed (2a) |",
					"A Do Until Command Within The Database Failed (2b) |",
					@$"{TableName} WHERE ({FrameInternalNames.GenericId} = ""{Id}""",
					"A Do Until Command Within The Database Failed (2c) |",
					@$"NOT(S10.{FrameInternalNames.PacketStatus} = ""{PacketStatus.Deleted}""",
				};

				// JoinLine puts each of the seven entries on a line of its own in the message.
				string Message = Lines.JoinLine();
				// The code is SQL_ReferenceExceptions and the table name, joined by
				// JoinUnderscore, so the table name is the last part and identifies which
				// reference failed.
				string Code = new string[] { FrameErrorCodes.SQL_ReferenceExceptions, TableName }.JoinUnderscore();

				return new MissingReferenceException(Message, Code, Id);
			}
		}

		public static class MissingReference<TPacket>
			where TPacket : Packet, new()
		{
			public static Exception WithId(string Id)
			{
				// The table name comes from the packet type argument, so callers supply only the
				// Id.
				string TableName = MigrationDbContextTables.GetTableNameForPacket<TPacket>();

				return MissingReference.WithId(Id, TableName);
			}
		}

		public static class MissingJoin<TJoin>
			where TJoin : Packet, new()
		{
			public static Exception WithId(string LeftValue, [CallerArgumentExpression("LeftValue")] string LeftColumn = null)
			{
				// NOT_FOUND.

				string MemberClassName = MigrationDbContextTables.GetTableNameForPacket<TJoin>();

				// For a call such as WithId(order.Id), LeftColumn becomes "order.Id", so the
				// message names the source expression as well as its value.
				string Message = $@"SELECT {MemberClassName} JOIN MEMBER WHERE {LeftColumn} = '{LeftValue}'";
				string Code = new string[] { FrameErrorCodes.SQL_ReferenceExceptions, MemberClassName }.JoinUnderscore();

				// LeftValue is stored on the exception as the missing reference.
				return new MissingReferenceException(Message, Code, LeftValue);
			}
		}
	}
}
