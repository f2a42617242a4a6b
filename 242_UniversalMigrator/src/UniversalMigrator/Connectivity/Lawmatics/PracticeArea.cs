/*
 * Pairs a write command for a practice area with the JSON records read back for one. The command
 * builds its outgoing content from optional fields, and the JSON base combines the attributes and
 * links records below.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

using Core.Extensions;
using Core.Presentation.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record PracticeAreaCommand : Command
	{
		public Optional<string?> Name { get; init; } = new();
		public Optional<string?> Color { get; init; } = new();
		public Optional<ImmutableList<CustomFieldSubCommand>> Custom_Fields { get; init; } = new();

		/// <summary>
		/// Extends the base command's content by passing Name, Color and Custom_Fields, in that
		/// order, to AddCustom, each keyed by its own property name.
		/// </summary>
		protected override ExpandoObject GetNextContent() => base.GetNextContent()
			.AddCustom(Name, nameof(Name))
			.AddCustom(Color, nameof(Color))
			.AddCustom(Custom_Fields, nameof(Custom_Fields));
	}
	//
	//	Json Base Object for use with Migration Entity and Entity Style Record Identification
	//

	public record PracticeAreaJson : JsonBase<PracticeAreaJsonAttributes, PracticeAreaJsonLinks> { }

	public record PracticeAreaJsonLinks : JsonLinks
	{
		/// <summary>
		/// Firms holds a list of references, while Current_Firm and Invited_By each hold a single
		/// reference.
		/// </summary>
		public DataJsonList<IdReferenceJson>? Firms { get; init; } = default;
		public DataJson<IdReferenceJson>? Current_Firm { get; init; } = default;
		public DataJson<IdReferenceJson>? Invited_By { get; init; } = default;
	}

	public record PracticeAreaJsonAttributes : JsonAttributes
	{
		public string? Name { get; init; } = null!;
		public string? Color { get; init; } = null!;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Color);
	}
}
