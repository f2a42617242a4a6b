/*
 * Emits one tag packet per distinct tag id found in the tag cache, when the tag include switch is
 * enabled. GetItemsAsync groups cached tags by the id derived from each tag name, and
 * ConvertItemAsync turns each group into a single packet.
 */
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LeadDocket.Agents;

class TagAgent : Agent<IGrouping<string, TagJson>, Include_Any>
{
	public required Include_Tag Include_Tag
		{ protected get; init; }
	public required TagApiCache Cache
		{ protected get; init; }
	
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, TagJson> Group, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var TagName = Group.Key;
		
		// Lookup groups are never empty, so this is the group's first tag, and only its JSON is
		// kept as source content for the whole group.
		var FirstTagGroup = Group.FirstOrDefault();
		
		if (IsEnabled(Include_Tag))
		{
			var TagFrame = new Frame<TagPacket>
			{
				Original={
					Id = TagName,
					Subject = TagName,
				},
				
				Source={
					Content = SerializeToString(FirstTagGroup),
					View_Url = GetViewUrl(FirstTagGroup),
				},
			}
			.Create();
			
			yield return TagFrame;
		}
	}
	
	protected override IAsyncEnumerable<IGrouping<string, TagJson>> GetItemsAsync(CancellationToken Token) => this.Cache.Values.ToLookup(x => GetTagId(x.TagName)).Distinct().ToList().ToAsyncEnumerable();
}
