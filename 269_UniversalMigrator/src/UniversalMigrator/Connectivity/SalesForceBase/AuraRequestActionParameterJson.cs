/*
 * Carries the parameter object of an Aura action: the namespace, class and method to call, their
 * arguments, and cacheable and continuation flags, each written under the JSON key given by its
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraRequestActionParameterJson : JsonRecord
{
	[JsonPropertyName("namespace")]
	public String? Namespace
	{
		get => _Namespace;
		init => _Namespace = value;
	}
	private readonly String? _Namespace;

	[JsonPropertyName("classname")]
	public String? ClassName
	{
		get => _ClassName;
		init => _ClassName = value;
	}
	private readonly String? _ClassName;

	[JsonPropertyName("method")]
	public String? Method
	{
		get => _Method;
		init => _Method = value;
	}
	private readonly String? _Method;

	/// <summary>
	/// Typed as Object so that arguments of any shape fit here; System.Text.Json serializes an
	/// Object-typed value by its runtime type.
	/// </summary>
	[JsonPropertyName("params")]
	public Object? Parameters
	{
		get => _Parameters;
		init => _Parameters = value;
	}
	private readonly Object? _Parameters;

	/// <summary>
	/// Non-nullable, so an unset flag holds false rather than null.
	/// </summary>
	[JsonPropertyName("cacheable")]
	public Boolean Cacheable
	{
		get => _Cacheable;
		init => _Cacheable = value;
	}
	private readonly Boolean _Cacheable;

	[JsonPropertyName("isContinuation")]
	public Boolean IsContinuation
	{
		get => _IsContinuation;
		init => _IsContinuation = value;
	}
	private readonly Boolean _IsContinuation;

	/// <summary>
	/// Adds namespace, class name and method, in that order, to the base debugger display; any of
	/// them may be null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(values: (IEnumerable<String>)new DisplayValues<String>(Values: [ Namespace, ClassName, Method ]));
}
