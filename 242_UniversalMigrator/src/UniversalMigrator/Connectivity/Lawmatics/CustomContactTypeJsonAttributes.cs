/*
 * Holds a contact type's name and adds it to the data section of the debugger display, after the
 * base attributes.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;
using static System.DisplayBuilder;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomContactTypeJsonAttributes : JsonAttributes
	{
	public string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
	};
