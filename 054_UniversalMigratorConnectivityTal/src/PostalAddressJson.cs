/*
 * Record for a postal address tied to an organization through OrgId, holding the address parts
 * alongside a combined FullAddress string.
 */
using System;
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PostalAddressJson : JsonBase<long>
{
	public long OrgId
	{
		get;
		init;
	}

	public string Name
	{
		get;
		init;
	}

	public string Label
	{
		get;
		init;
	}

	public string Notes
	{
		get;
		init;
	}

	public string Line1
	{
		get;
		init;
	}

	public string Line2
	{
		get;
		init;
	}

	public string City
	{
		get;
		init;
	}

	public string State
	{
		get;
		init;
	}

	public string Zip
	{
		get;
		init;
	}

	/// <summary>
	/// Set on its own; nothing here builds it from Line1 through Zip.
	/// </summary>
	public string FullAddress
	{
		get;
		init;
	}

	/// <summary>
	/// The debugger display puts the label in the type slot, the five address parts as data, and
	/// Name last.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Label)
		.Data.Add(Line1, Line2, City, State, Zip)
		.Postfix.Add(Name);
}
