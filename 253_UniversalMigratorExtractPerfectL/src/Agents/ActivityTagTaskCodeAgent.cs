#region Header

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Implied;
using UniversalMigrator.Extraction;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Maps a legacy PerfectLaw <see cref="ActivityTagTaskCode"/> record
/// to a corresponding UAF packet based on the packet type configured via flags.
/// </summary>
internal class ActivityTagTaskCodeAgent
	: Agent<ActivityTagTaskCode, Include_Any>
{
	#region Flags
	#region Include_ActivityTag

	/// <summary>
	/// Gets the required flag indicating whether to include
	/// <see cref="ActivityTagPacket"/> objects.
	/// </summary>
	public required Include_ActivityTag Include_ActivityTag
	{
		protected get;
		init;
	}

	#endregion
	#endregion
	#region AgentMethods

	/// <inheritdoc />
	/// <remarks>
	/// Depending on the included flag, the following packet type
	/// sequence is yielded:
	/// <list type="bullet">
	///   <item>
	///		  <see cref="ActivityTagPacket"/>
	///       (when <see cref="Include_ActivityTag"/> is enabled).
	///   </item>
	/// </list>
	/// <para>
	/// If the flag is not enabled, an empty sequence is returned.
	/// </para>
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ActivityTagTaskCode Input, QueryExtractorInputContext InputContext)
	{
		// With the flag off the method yields nothing, and the record produces no packets at all.
		if (FlagOptions.IsEnabled(Include_ActivityTag))
			{
			// The tag Id is derived from the task code's Id through GetActivityTagTaskCodeId,
			// keeping task-code tags in their own Id space apart from activity-code tags.
			string assetId = GetActivityTagTaskCodeId(Input.Id)!;

			// The packet is built with CreateIfValid, so it is checked for validity before it is
			// yielded.
			Frame<ActivityTagPacket> Output1 =
				new Frame<ActivityTagPacket>
					{
					Original =
						{
							Id = assetId,
							ReferenceCode = Input.ReferenceCode,
							Subject = Input.Subject,
						}
					}
					.CreateIfValid();
			yield return Output1;
			}
	}

	#endregion
}
