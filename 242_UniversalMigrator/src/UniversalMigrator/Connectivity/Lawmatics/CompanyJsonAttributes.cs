/*
 * Holds a company's deserialized attribute values and adds them to the debugger display after the
 * base JsonAttributes output.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;
using static System.DisplayBuilder;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CompanyJsonAttributes : JsonAttributes
	{
	public string Name { get; init; }
	public string Email { get; init; }
	public string Phone { get; init; }
	public ImmutableDictionary<string, CustomFieldValueJson> Custom_Field_Values { get; init; }

	/// <summary>
	/// The base output is built first; Name goes into the data section, and Email and Phone are
	/// added as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name)
		.Postfix.Add(Email, Phone);
	};
