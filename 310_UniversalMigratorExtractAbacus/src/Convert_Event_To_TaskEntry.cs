using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Abacus;

/// <summary>
/// Option record whose value selects the conversion applied when an event becomes a task entry.
/// </summary>
public record Convert_Event_To_TaskEntry : Include_Value<RecordTypeConversion>
{
	/// <summary>
	/// The conversion that the desktop model starts from: each event by its own classification.
	/// </summary>
	public static RecordTypeConversion Default => RecordTypeConversion.Default;
}
