/*
 * Turns custom-field definition rows into records keyed by the pair of practice area id and field
 * id. Parser reads the key columns and passes the FDEF_Format text to
 * MatterCustomFieldDefinitionParser.Parse. That call's three out values become FieldType,
 * FieldLength and PicklistItems. ListAsync passes Parser and a stored procedure name to
 * LegacyParser.ListAsync and returns the async sequence unawaited. ToString, PrintMembers,
 * GetHashCode and Equals are written by hand and must be kept in step with the property list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy
{
	//Matter Custom Field
	internal record MatterCustomFieldDefinition : LegacyRecord<(string PracticeAreaId, long FieldId)>
	{
		public required string PracticeAreaId { get; init; }
		public required long FieldId { get; init; }
		public required string? Subject { get; init; }
		public required MatterCustomFieldDefinitionKind FieldType { get; init; }
		public required long FieldLength { get; init; }
		public required ImmutableArray<string> PicklistItems { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(FieldType)
			.Data.Add(Subject);

		#region Parser

		private static MatterCustomFieldDefinition Parser(DataReaderParserContext Context)
		{
			var PracticeAreaId = Context.Type(ColumnNames.FDEF_Type);
			var FieldId = Context.TryParseLong(ColumnNames.FDEF_Field);

			// Example: format "n8" gives Kind Number, because the letter is upper-cased before
			// lookup, plus Length 8 and no picklist items. When the regex finds no match, the
			// defaults come back: Unknown, 0 and an empty array.
			MatterCustomFieldDefinitionParser.Parse(
				Context.TryParseString(ColumnNames.FDEF_Format),
				out var Kind,//OUT
				out var Length,//OUT
				out var Values//OUT
				);

			// Id combines PracticeAreaId and FieldId as a tuple, so the key is the pair and not
			// FieldId alone.
			return new MatterCustomFieldDefinition()
			{
				Id = (PracticeAreaId, FieldId),
				PracticeAreaId = PracticeAreaId,
				FieldId = FieldId,
				Subject = Context.TryParseString(ColumnNames.FDEF_Subject),
				FieldType = Kind,
				FieldLength = Length,
				PicklistItems = Values,
			};
		}
		public static IAsyncEnumerable<MatterCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var StoredProcedure = "...";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, StoredProcedure, Token);
		}
		#endregion

		#region Object Members		
		/// <summary>
		/// The label written is FileCustomFieldDefinition rather than the record's type name, so
		/// logged output carries that label.
		/// </summary>
		public override string ToString()
		{
			var MethodResult = new System.Text.StringBuilder();
			MethodResult.Append("FileCustomFieldDefinition");
			MethodResult.Append(" { ");
			var Any = PrintMembers(MethodResult);
			if (Any)
			{
				MethodResult.Append(' ');
			}
			MethodResult.Append('}');
			return MethodResult.ToString();
		}
		/// <summary>
		/// Writes the base members, a comma if the base wrote any, then each property as Name =
		/// value; it returns true unconditionally, so ToString always adds the trailing space.
		/// </summary>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			bool any;
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
				any = true;
			}
			else
			{
				any = false;
			}
			builder.Append("PracticeAreaId");
			builder.Append(" = ");
			builder.Append(this.PracticeAreaId);
			builder.Append(", ");
			builder.Append("FieldId");
			builder.Append(" = ");
			builder.Append(this.FieldId.ToString());
			builder.Append(", ");
			builder.Append("Subject");
			builder.Append(" = ");
			builder.Append(this.Subject);
			builder.Append(", ");
			builder.Append("FieldType");
			builder.Append(" = ");
			builder.Append(this.FieldType.ToString());
			builder.Append(", ");
			builder.Append("FieldLength");
			builder.Append(" = ");
			builder.Append(this.FieldLength.ToString());
			builder.Append(", ");
			builder.Append("PicklistItems");
			builder.Append(" = ");
			builder.Append(this.PicklistItems.ToString());
			return true;
		}

		/// <summary>
		/// Uses the same fold as the other records. PicklistItems goes through
		/// EqualityComparer&lt;ImmutableArray&lt;string&gt;&gt;.Default, as in Equals, which
		/// compares the wrapped array instance rather than the items, so hash and equality stay
		/// consistent.
		/// </summary>
		public override int GetHashCode()
		{
			return (((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.PracticeAreaId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.FieldId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Subject)) * -1521134295 + EqualityComparer<MatterCustomFieldDefinitionKind>.Default.GetHashCode(this.FieldType)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.FieldLength)) * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(this.PicklistItems);
		}
		/// <summary>
		/// other! is dereferenced only after base.Equals returned true, so a null other has to be
		/// rejected by the base comparison.
		/// </summary>
		public virtual bool Equals(MatterCustomFieldDefinition? other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			return base.Equals(other)
			       && EqualityComparer<string>.Default.Equals(this.PracticeAreaId, other!.PracticeAreaId)
			       && EqualityComparer<long>.Default.Equals(this.FieldId, other.FieldId)
			       && EqualityComparer<string>.Default.Equals(this.Subject, other.Subject)
			       && EqualityComparer<MatterCustomFieldDefinitionKind>.Default.Equals(this.FieldType, other.FieldType)
			       && EqualityComparer<long>.Default.Equals(this.FieldLength, other.FieldLength)
			       && EqualityComparer<ImmutableArray<string>>.Default.Equals(this.PicklistItems, other.PicklistItems);
		}

		#endregion
	}
}
