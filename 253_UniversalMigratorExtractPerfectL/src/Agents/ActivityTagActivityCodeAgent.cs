#region Header

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Implied;
using UniversalMigrator.Extraction;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Common;

#endregion

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Maps a legacy PerfectLaw <see cref="ActivityTagActivityCode"/> record
/// to a corresponding UAF packet based on the packet type configured via flags.
/// </summary>
internal class ActivityTagActivityCodeAgent
	: Agent<
		ActivityTagActivityCode, Include_Any>
{
	#region Flags
	#region Include_TimeActivityTemplate

	/// <summary>
	/// Gets the required flag indicating whether to include
	/// <see cref="TimeActivityTemplatePacket"/> objects.
	/// </summary>
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate
	{
		protected get;
		init;
	}

	#endregion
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
	/// Depending on the included flags, the following packet type
	/// sequences are yielded:
	/// <list type="bullet">
	///   <item>
	///		  <see cref="TimeActivityTemplatePacket"/>
	///       (when <see cref="Include_TimeActivityTemplate"/> is enabled);
	///   </item>
	///   <item>
	///		  <see cref="ActivityTagPacket"/>
	///       (when <see cref="Include_ActivityTag"/> is enabled).
	///   </item>
	/// </list>
	/// <para>
	/// If neither flag is enabled, an empty sequence is returned.
	/// </para>
	/// </remarks>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ActivityTagActivityCode Input, QueryExtractorInputContext InputContext)
	{
		// A null legacy Id gets a freshly generated one, so the template packet always carries an
		// Id; the same record can get a different Id on each run.
		string Id = Input.Id ?? Frame.NewId();
		// The two flags are checked independently, so one record can yield zero, one or two
		// packets, template first.
		if (FlagOptions.IsEnabled(Include_TimeActivityTemplate))
			{
			Frame<TimeActivityTemplatePacket> Output1 =
				new Frame<TimeActivityTemplatePacket>
					{
					Original =
						{
							Id = Id,
							ReferenceCode = Input.ReferenceCode,
							Subject = Input.Subject,
						}
					}.Create();
			yield return Output1;
			}
		if (FlagOptions.IsEnabled(Include_ActivityTag))
			{
			// Unlike the template above, this passes the raw Input.Id rather than the fallback Id,
			// so the two packets from one record need not share an Id.
			string ActivityTagId =
				GetActivityTagActivityCodeId(Input.Id)!;

			// CreateIfValid is used here while the template uses Create, so this packet goes
			// through a validity check before it is yielded.
			Frame<ActivityTagPacket> Output2 =
				new Frame<ActivityTagPacket>
					{
					Original =
						{
							Id = ActivityTagId,
							ReferenceCode = Input.ReferenceCode,
							Subject = Input.Subject,
						}
					}
					.CreateIfValid();
			yield return Output2;
			}
	}

	#endregion
}
