/*
 * Holds an Aura action's return value as an unparsed JsonElement with a cachable flag; without
 * attributes, JSON names follow serializer options.
 */
using System;
using System.Text.Json;

#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraResponseActionReturnValue : JsonRecord
{
	public Boolean Cachable
	{
		get => _Cachable;
		init => _Cachable = value;
	}
	private readonly Boolean _Cachable;

	public JsonElement? ReturnValue
	{
		get => _ReturnValue;
		init => _ReturnValue = value;
	}
	private readonly JsonElement? _ReturnValue;
}
