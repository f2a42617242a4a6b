/*
 * Mutable accumulator for one attribute, filled by the FindOrCreate merges and turned into
 * UnifiedAttribute by Freeze.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents;

using System.Collections.Generic;

internal class UnifiedAttributeBuilder : DisplayClass {
	public string? Name { get; set; }

	public string? Role { get; set; }

	public string? Description { get; set; }

	public string? SqlClass { get; set; }

	public string? SqlClassModel { get; set; }

	public string? SqlColumn { get; set; }

	public string? UiClass { get; set; }

	public string? UiClassModel { get; set; }

	public string? Label { get; set; }

	/// <summary>
	/// Null means no input marked the attribute required, and Freeze reads null as false.
	/// </summary>
	public bool? Required { get; set; }

	/// <summary>
	/// May hold duplicates across merges. Freeze removes them.
	/// </summary>
	public List<string?> DropDownItems { get; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.Add(SqlColumn);
}
