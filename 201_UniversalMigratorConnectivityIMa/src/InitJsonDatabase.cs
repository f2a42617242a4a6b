/*
 * Describes one linked database with its type, region and hidden flag, summed up for the debugger.
 */
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record InitJsonDatabase : JsonRecord<string>
{
	#region Properties

	public string? Type { get; init; }
	public string? Region { get; init; }
	public bool Is_Hidden { get; init; }

	#endregion

	#region Overrides of JsonRecord<string>

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Type goes to the type section and Region to the suffix, and Is_Hidden is passed to the
		// status section as not visible.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Postfix.Add(Region).Status.IsNotVisible(Is_Hidden);
	}

	#endregion
}
