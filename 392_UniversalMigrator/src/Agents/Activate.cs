/*
 * Declares marker records that switch on groups of agents, and engine options whose Include flag
 * decides whether they count as enabled. The Activate records all share Activate_Agent, which
 * starts enabled. IncludeEngineOption routes both its bool conversion and Filter through one
 * virtual IsEnabled check, so input either passes through whole or is dropped whole.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Concurrent;



using Framework;
using Framework.Storage;
using Framework.Exceptions;
using Framework.IO;
using Framework.HTTP;
using CsvHelper;
using Autofac;
using System.Threading.RateLimiting;
using Framework.Engines;
using Framework.WordPress;


namespace UniversalMigrator.Agents;




public record Activate_Unofficial_Agents : Activate_Agent;

public record Activate_DocumentFile_Agents : Activate_Agent;

public record Activate_InvoiceDocumentFile_Agents : Activate_Agent;

public record Activate_StatementDocumentFile_Agents : Activate_Agent;

public record Activate_Agent : AgentOptionsFlag
{
	/// <summary>
	/// The base gets a null value, and Enabled is then set to true, so a newly created activation
	/// flag is on by default.
	/// </summary>
	public Activate_Agent() : base((bool?)null)
	{
		Enabled = true;
	}
}

public record ActivateEngineOption : IncludeEngineOption, IActivateEngineOption;

public record IncludeEngineOption : EngineOption, IFlagOption
{
	public bool Include { get; init; }

	/// <summary>
	/// Derived options can override this to change what counts as enabled. The interface method,
	/// the bool conversion and Filter all go through it.
	/// </summary>
	protected virtual bool IsEnabled() => Include;
	bool IFlagOption.IsEnabled() => IsEnabled();

	/// <summary>
	/// An option stands for whether it is enabled, e.g. <c>if (Include_Matter)</c>; a missing option
	/// is not.
	/// </summary>
	public static implicit operator bool(IncludeEngineOption? This) => This is not null && This.IsEnabled();

	public virtual IEnumerable<T> Filter<T>(IEnumerable<T> Input)
	{
		if (!IsEnabled()) {
			// A disabled option yields an empty sequence rather than the input.
			return [];
		}
		return Input;
	}
}
