/*
 * Describes one action in an Aura request message as JSON: its id, descriptor, calling descriptor
 * and nested parameter object, each mapped to a lowercase JSON key and settable only at
 * initialization.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraRequestActionJson : JsonRecord
{
	[JsonPropertyName("id")]
	public String? Id
	{
		get => _Id;
		init => _Id = value;
	}
	private readonly String? _Id;

	[JsonPropertyName("descriptor")]
	public String? Descriptor
	{
		get => _Descriptor;
		init => _Descriptor = value;
	}
	private readonly String? _Descriptor;

	[JsonPropertyName("callingDescriptor")]
	public String? CallingDescriptor
	{
		get => _CallingDescriptor;
		init => _CallingDescriptor = value;
	}
	private readonly String? _CallingDescriptor;

	/// <summary>
	/// The "params" key here holds the nested parameter record, which has its own "params" key for
	/// the method arguments.
	/// </summary>
	[JsonPropertyName("params")]
	public AuraRequestActionParameterJson? Parameter
	{
		get => _Parameter;
		init => _Parameter = value;
	}
	private readonly AuraRequestActionParameterJson? _Parameter;
}
