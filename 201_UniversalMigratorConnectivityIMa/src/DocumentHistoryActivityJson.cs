/*
 * Describes one kind of document history activity, keyed by a numeric code and labelled by its
 * activity name.
 */
using System.Runtime;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentHistoryActivityJson : JsonRecord<long>
{
	#region Properties

	/// <summary>
	/// Id is overridden only to attach the attribute, which binds the key to activity_code while
	/// the value stays stored in the base.
	/// </summary>
	[JsonPropertyName("activity_code")]
	public override long Id { get => base.Id; init => base.Id = value; }
	public string? Activity { get; init; }

	#endregion

	#region Overrides of JsonRecord<long>

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Activity);
	}

	#endregion
}
