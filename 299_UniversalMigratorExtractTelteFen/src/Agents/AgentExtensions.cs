using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
	/// <summary>
	/// Custom extension methods that are specific only to this assembly
	/// <para/>
	/// Organized into a static class <see cref="AgentExtensions"/>, which is intended to be used as an Extension Method Provider
	/// </summary>
	internal static class AgentExtensions
	{
		/// <summary>
		/// Adds useful metadata to the entity packets, typically matching creation and edit dates and by whom.
		/// </summary>
		public static Frame<T> WithMeta<T>(this Frame<T> This, LegacyBase? Input, Target_TimeZone_Resolved TimeZone) where T : Packet, new()
		{
			// The frame is changed in place and returned for chaining, not copied.
			Frame<T> Result = This;

			// With a null input the frame is returned untouched, leaving created and updated
			// metadata unset.
			if (Input is not null)
			{
				// Legacy timestamps are tagged with the target time zone so both dates carry the
				// same offset.
				Result.Original.Created.At = Input.Created_At.WithTimeZone(TimeZone.Value);
				// A null creator id becomes an empty string passed to FromUser.
				Result.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_ById}");

				Result.Original.Updated.At = Input.Updated_At.WithTimeZone(TimeZone.Value);
				Result.Original.Updated.By = PolymorphicIds.FromUser($"{Input.Updated_ById}");
			}

			return Result;
		}
	}
}
