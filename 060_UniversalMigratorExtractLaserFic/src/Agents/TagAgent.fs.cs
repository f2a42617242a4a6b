/*
 * Turns each legacy tag into one TagPacket frame, copying its mapped id, subject and description.
 * This happens only when the Include_Tag option is enabled; otherwise the tag produces no output.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class TagAgent : Agent<Tag, Include_Any>
	{
		public required Include_Tag Include_Tag
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Tag Input, QueryExtractorInputContext InputContext)
		{
			if (FlagOptions.IsEnabled(Include_Tag, false))
			{
				var Frame = new Frame<TagPacket>();
				Frame.Original.Id = GetTagId(Input.Id);
				Frame.Original.Subject = Input.Subject;
				Frame.Original.Description = Input.Description;

				yield return FrameExtensions.Create(Frame);
			}
		}
	}
}
