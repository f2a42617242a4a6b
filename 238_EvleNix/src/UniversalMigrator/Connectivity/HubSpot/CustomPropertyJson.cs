/*
 * Describes one property definition of a CRM object type as read from the API: its internal name,
 * label, data and field type, group, options, flags such as hidden or calculated, and who changed
 * it and when. Through an explicit IHasId implementation the name doubles as the record's id, so
 * code that works with IHasId<string> keys properties by name. ToString and the debugger display
 * follow the same DisplayRecord pattern as the object records, and the text lists every field in
 * declaration order.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record CustomPropertyJson
		: DisplayRecord,
			IHasId<string>
	{
		#region Constructors

		// Default constructor

		public CustomPropertyJson() { }

		#endregion

		#region Data

		/// <summary>
		/// The null! only silences the nullable warning. The value comes from the JSON "name" key
		/// and is also the id below.
		/// </summary>
		[JsonPropertyName("name")]
		public string Name { get; init; } = null!;
		/// <summary>
		/// Because this is an explicit implementation, Id can be reached only through an
		/// IHasId&lt;string&gt; reference, and there it always equals Name.
		/// </summary>
		string IHasId<string>.Id => this.Name;

		// Essentially the "display" value of the property
		[JsonPropertyName("label")]
		public string? Label { get; init; }

		[JsonPropertyName("description")]
		public string? Description { get; init; }

		/// <summary>
		/// Type, FieldType and GroupName are declared non-null in the same way as Name, with no
		/// default beyond null!.
		/// </summary>
		[JsonPropertyName("type")]
		public string Type { get; init; } = null!;

		[JsonPropertyName("fieldType")]
		public string FieldType { get; init; } = null!;

		[JsonPropertyName("groupName")]
		public string GroupName { get; init; } = null!;

		/// <summary>
		/// Null when the JSON has no options. The nullable ImmutableArray keeps that case apart
		/// from an empty list.
		/// </summary>
		[JsonPropertyName("options")]
		public ImmutableArray<PropertyOptionJson>? Options { get; init; }

		[JsonPropertyName("displayOrder")]
		public long DisplayOrder { get; init; }

		[JsonPropertyName("calculated")]
		public bool Calculated { get; init; }

		[JsonPropertyName("externalOptions")]
		public bool ExternalOptions { get; init; }

		[JsonPropertyName("archived")]
		public bool Archived { get; init; }

		[JsonPropertyName("hasUniqueValue")]
		public bool HasUniqueValue { get; init; }

		[JsonPropertyName("hidden")]
		public bool Hidden { get; init; }

		[JsonPropertyName("showCurrencySymbol")]
		public bool ShowCurrencySymbol { get; init; }

		[JsonPropertyName("formField")]
		public bool FormField { get; init; }

		/// <summary>
		/// Nested object whose own fields live in PropertyModificationMetadataJson.
		/// </summary>
		[JsonPropertyName("modificationMetadata")]
		public PropertyModificationMetadataJson? ModificationMetadata { get; init; }

		/// <summary>
		/// User ids stay strings as given in the JSON and are null when absent.
		/// </summary>
		[JsonPropertyName("createdUserId")]
		public string? CreatedUserId { get; init; }

		[JsonPropertyName("updatedUserId")]
		public string? UpdatedUserId { get; init; }

		[JsonPropertyName("createdAt")]
		public DateTimeOffset? CreatedAt { get; init; }

		[JsonPropertyName("updatedAt")]
		public DateTimeOffset? UpdatedAt { get; init; }

		#endregion

		#region Debugger support

		/// <summary>
		/// Shows the name as the id, the data type, and the label as data. Unlike the object
		/// records, it adds no archived status here.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Id.Add(this.Name)
					.Type.Add(this.Type)
					.Data.Add(this.Label)
				;
		}

		/// <summary>
		/// Produces "CustomPropertyJson { ... }". Since PrintMembers here always returns true, a
		/// space always comes before the closing brace.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(CustomPropertyJson));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Writes every field after the base's members, separated by commas. Null strings append
		/// nothing, and unset nullable values such as Options and the dates print as empty text.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if(base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(this.Name);

			builder.Append(", ");

			builder.Append(nameof(Label));
			builder.Append(" = ");
			builder.Append(this.Label);

			builder.Append(", ");

			builder.Append(nameof(Description));
			builder.Append(" = ");
			builder.Append(this.Description);

			builder.Append(", ");

			builder.Append(nameof(Type));
			builder.Append(" = ");
			builder.Append(this.Type);

			builder.Append(", ");

			builder.Append(nameof(FieldType));
			builder.Append(" = ");
			builder.Append(this.FieldType);

			builder.Append(", ");

			builder.Append(nameof(GroupName));
			builder.Append(" = ");
			builder.Append(this.GroupName);

			builder.Append(", ");

			builder.Append(nameof(Options));
			builder.Append(" = ");
			builder.Append(this.Options.ToString());

			builder.Append(", ");

			builder.Append(nameof(DisplayOrder));
			builder.Append(" = ");
			// Value-type fields go through ToString, so the booleans below print as True or False.
			builder.Append(this.DisplayOrder.ToString());

			builder.Append(", ");

			builder.Append(nameof(Calculated));
			builder.Append(" = ");
			builder.Append(this.Calculated.ToString());

			builder.Append(", ");

			builder.Append(nameof(ExternalOptions));
			builder.Append(" = ");
			builder.Append(this.ExternalOptions.ToString());

			builder.Append(", ");

			builder.Append(nameof(Archived));
			builder.Append(" = ");
			builder.Append(this.Archived.ToString());

			builder.Append(", ");

			builder.Append(nameof(HasUniqueValue));
			builder.Append(" = ");
			builder.Append(this.HasUniqueValue.ToString());

			builder.Append(", ");

			builder.Append(nameof(Hidden));
			builder.Append(" = ");
			builder.Append(this.Hidden.ToString());

			builder.Append(", ");

			builder.Append(nameof(ShowCurrencySymbol));
			builder.Append(" = ");
			builder.Append(this.ShowCurrencySymbol.ToString());

			builder.Append(", ");

			builder.Append(nameof(FormField));
			builder.Append(" = ");
			builder.Append(this.FormField.ToString());

			builder.Append(", ");

			builder.Append(nameof(ModificationMetadata));
			builder.Append(" = ");
			// Appended as an object, so its own ToString supplies the text. Nothing is written
			// when it is null.
			builder.Append(this.ModificationMetadata);

			builder.Append(", ");

			builder.Append(nameof(CreatedUserId));
			builder.Append(" = ");
			builder.Append(this.CreatedUserId);

			builder.Append(", ");

			builder.Append(nameof(UpdatedUserId));
			builder.Append(" = ");
			builder.Append(this.UpdatedUserId);

			builder.Append(", ");

			builder.Append(nameof(CreatedAt));
			builder.Append(" = ");
			builder.Append(this.CreatedAt.ToString());

			builder.Append(", ");

			builder.Append(nameof(UpdatedAt));
			builder.Append(" = ");
			builder.Append(this.UpdatedAt.ToString());

			return true;
		}

		#endregion
	}
}
