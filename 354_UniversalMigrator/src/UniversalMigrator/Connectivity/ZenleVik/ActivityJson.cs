/*
 * Holds one activity entry as an immutable record keyed by a long id and linking it to a matter, a
 * staff user and optional invoices; its debugger display adds the description.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record ActivityJson : JsonBase<long>
{
	public string Activity_Name { get; init; }

	public string Description { get; init; }

	public bool Billable { get; init; }

	public DateTimeOffset Entry_Date { get; init; }

	public IdReferenceJson<long, MatterJson> Case { get; init; }

	public IdReferenceJson<long, UserJson> Staff { get; init; }

	/// <summary>
	/// Nullable, so a null array is kept apart from an empty one.
	/// </summary>
	public ImmutableArray<CustomFieldValueJson>? Custom_Field_Values { get; init; }

	public ImmutableArray<IdReferenceJson<long, InvoiceJson>>? Invoices { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Description);
	}
}
