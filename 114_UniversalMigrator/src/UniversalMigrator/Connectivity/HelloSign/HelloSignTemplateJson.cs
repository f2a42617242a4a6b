/*
 * Immutable records that model a HelloSign template read from JSON: the template holds arrays of
 * documents, signer roles and cc roles, and each document holds arrays of fields and field groups.
 * Every property is init-only, and most are nullable, so a JSON value that is absent stays null
 * instead of taking a default. Each record builds its debugger display by calling the base builder
 * first and then adding its own id and data parts.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.HelloSign
{
	public record TemplateJson : JsonRecord, IHasId<string>
	{
		public string? Template_Id
			{ get; init; }

		public string? Title
			{ get; init; }

		public string? Message
			{ get; init; }

		public bool? Is_Creator
			{ get; init; }

		public bool? Is_Embedded
			{ get; init; }

		public bool? Can_Edit
			{ get; init; }

		public JsonRecord? Metadata
			{ get; init; }

		public bool? Is_Locked
			{ get; init; }

		/// <summary>
		/// A nullable ImmutableArray keeps an absent array (null) apart from an empty one.
		/// </summary>
		public ImmutableArray<UserJson>? Accounts
			{ get; init; }

		public ImmutableArray<TemplateJsonDocument>? Documents
			{ get; init; }

		public ImmutableArray<TemplateJsonSignerRole>? Signer_Roles
			{ get; init; }

		public ImmutableArray<TemplateJsonCcRole>? Cc_Roles
			{ get; init; }

		/// <summary>
		/// The converter reads the timestamp as Unix seconds into a DateTimeOffset.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
		public DateTimeOffset? Updated_At
			{ get; init; }

		/// <summary>
		/// The explicit implementation shows Id only through IHasId&lt;string&gt;; the ! silences
		/// the nullable warning without checking the value.
		/// </summary>
		string IHasId<string>.Id => Template_Id!;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base
					.GetDebuggerDisplayBuilder(Builder)
					.Id.Add(Template_Id)
					.Data.Add(Title)
					.Data.AddExpression(Message)
			;
		}
	}

	public record TemplateJsonSignerRole : JsonRecord
	{
		public string? Name
			{ get; init; }

		public long? Order
			{ get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base
					.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(Name)
					.Postfix.AddExpression(Order)
			;
		}
	}

	public record TemplateJsonCcRole : JsonRecord
	{
		public string? Name
			{ get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base
					.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(Name)
			;
		}
	}

	public record TemplateJsonDocument : JsonRecord
	{
		/// <summary>
		/// Unlike the other properties, Index is not nullable, so it stays 0 when the JSON omits
		/// it.
		/// </summary>
		public long Index
			{ get; init; }

		public string? Name
			{ get; init; }

		public ImmutableArray<TemplateJsonDocumentFieldGroup>? Field_Groups
			{ get; init; }

		public ImmutableArray<TemplateJsonDocumentField>? Form_Fields
			{ get; init; }

		public ImmutableArray<TemplateJsonDocumentField>? Custom_Fields
			{ get; init; }

		public ImmutableArray<TemplateJsonDocumentField>? Static_Fields
			{ get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base
					.GetDebuggerDisplayBuilder(Builder)
					.Id.Add(Index)
					.Data.Add(Name)
			;
		}
	}
}
