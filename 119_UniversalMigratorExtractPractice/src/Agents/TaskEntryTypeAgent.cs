/*
 * Converts one legacy task entry type record into as many as four storage packets: calendar entry
 * category, time activity template, fee activity template and text snippet. Each packet is built
 * in its own block, guarded by its own include flag, so a record yields between zero and four
 * packets, always in that order. All packets from one record share the same id and the same
 * status. Timestamps are shifted into the target time zone, and creator and updater user names are
 * resolved to user ids.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using Args = global::UniversalMigrator.Agents;
using Legacy = global::UniversalMigrator.Extract.PracticeEvolve.Legacy;
using Storage = global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage;

internal class TaskEntryTypeAgent
	: Agent <Legacy::TaskEntryType, Args.Include_Any>
{
	/// <summary>
	/// Required init-only switches, one per output packet kind; their getters are protected, so
	/// only the agent and its subclasses read them.
	/// </summary>
	public required Args.Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
	public required Args.Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
	public required Args.Include_FeeActivityTemplate Include_FeeActivityTemplate { protected get; init; }
	public required Args.Include_TextSnippet Include_TextSnippet { protected get; init; }

	protected override async IAsyncEnumerable <object> ConvertItemAsync(Legacy::TaskEntryType Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// Computed once so that every packet emitted for this record carries the same id, even
		// though the packets are of different kinds.
		string taskEntryTypeId = AgentExtensions.GetTaskEntryTypeId(Input.Id);

		// Status here depends only on the deleted flag; the user agent also passes an active flag.
		Storage::PacketStatus status = Agent <Legacy::TaskEntryType, Args.Include_Any>.GetPacketStatus
		(
			Input.IsDeleted
		);

		// The four flag checks are independent, so enabling several kinds emits several packets
		// for the same legacy row.
		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntryCategory, false))
		{
			Storage::Frame <Storage::CalendarEntryCategoryPacket> packet = new();

			packet.Original.Status = status;
			packet.Original.Id = taskEntryTypeId;

			// The legacy Snippet value becomes the reference code in every packet kind, including
			// the text snippet.
			packet.Original.ReferenceCode = Input.Snippet;
			packet.Original.Subject = Input.Subject;
			packet.Original.Description = Input.Description;

			// Both timestamps are converted with the same TargetTimeZone value, so created and
			// updated times stay comparable after migration.
			packet.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			// The creator is looked up by user name and wrapped as a user-typed polymorphic id.
			packet.Original.Created.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName));

			packet.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Updated.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName));

			yield return packet.Create();
		}

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_TimeActivityTemplate, false))
		{
			Storage::Frame <Storage::TimeActivityTemplatePacket> packet = new();

			packet.Original.Status = status;
			packet.Original.Id = taskEntryTypeId;

			packet.Original.ReferenceCode = Input.Snippet;
			packet.Original.Subject = Input.Subject;
			packet.Original.Description = Input.Description;

			packet.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Created.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName));

			packet.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Updated.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName));

			yield return packet.Create();
		}

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_FeeActivityTemplate, false))
		{
			Storage::Frame <Storage::FeeActivityTemplatePacket> packet = new();

			packet.Original.Status = status;
			packet.Original.Id = taskEntryTypeId;

			packet.Original.ReferenceCode = Input.Snippet;
			packet.Original.Subject = Input.Subject;
			packet.Original.Description = Input.Description;

			packet.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Created.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName));

			packet.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Updated.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName));

			yield return packet.Create();
		}

		if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_TextSnippet, false))
		{
			// Unlike the three blocks above, this one sets no Subject.
			Storage::Frame <Storage::TextSnippetPacket> packet = new();

			packet.Original.Status = status;
			packet.Original.Id = taskEntryTypeId;

			packet.Original.ReferenceCode = Input.Snippet;
			// The snippet's Description comes from Expansion, not from the legacy Description used
			// by the other packet kinds.
			packet.Original.Description = Input.Expansion;

			packet.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Created.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName));

			packet.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			packet.Original.Updated.By = Storage.PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName));

			yield return packet.Create();
		}
	}
}
