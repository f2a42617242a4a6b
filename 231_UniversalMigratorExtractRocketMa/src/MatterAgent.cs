/*
 * Turns each matter report row into migration packets by looking up the row's full matter record
 * in the detail cache through its link id. When that record exists, a matter packet and then one
 * tag-relation packet per distinct resolved tag are emitted, each gated by its own include switch.
 * When it is missing, only an error packet is emitted, carrying the report row as source so the
 * gap can be traced.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents;

using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal class MatterAgent : Agent<MatterReportItem, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_TagRelatedMatter Include_TagRelatedMatter { protected get; init; }
	public required MatterReportItemApiCache Cache { protected get; init; }
	public required MatterApiCache Detail { protected get; init; }
	public required TagResolver TagResolver { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterReportItem Summary, AgentContext InputContext)
	{
		// A missing detail record is the only condition that turns output from data packets into
		// the error packet below.
		MatterJson? _Matter = Detail.ById.TryGetValue(Summary.Matter_MatterLinkId);
		string _MatterId = GetMatterId(Summary.Matter_MatterLinkId);
		string _Packet = MigrationDbContextTables.MatterPacket;
		if (Include_Matter.IsEnabled() && _Matter is not null)
		{
			// Deleted overrides any status type; otherwise status types 1 and 2 map to Active and
			// every other value to Inactive. The closed date falls back to the completed date when
			// no closed date is set.
			Frame<MatterPacket> _Data = new()
			{
				Original =
				{
					Status = _Matter.IsDeleted ? PacketStatus.Deleted
						: _Matter.MatterStatusTypeId switch
						{
							1 or 2 => PacketStatus.Active,
							_ => PacketStatus.Inactive,
						},
					Id = _MatterId,
					Subject = _Matter.Name ?? string.Empty,
					Description = _Matter.Description ?? string.Empty,
					Date_Closed = (DateTimeOffset?)(_Matter.ClosedDate ?? _Matter.CompletedDate)?.OldIsNull(),
					Date_Opened = (DateTimeOffset?)_Matter.OpenDate?.OldIsNull(),
					ClientContact = { Id = $"{Summary.Client_ContactLinkId}", },
				},
				Source =
				{
					Content = Serialize(_Matter),
					View_Url = GetViewUrl(_Matter),
				},
			};
			yield return _Data.Create();
		}
		if (Include_TagRelatedMatter.IsEnabled() && _Matter is not null)
		{
			// Names are mapped to ids through the resolver, and an unresolved name gives a null id
			// that formats as blank and is then filtered out. Distinct runs first, so two names
			// resolving to the same id give a single relation.
			List<string> _MatterTags = _Matter.Tags.EmptyIfNull()
				.Select(x => new { TagName = x, TagId = TagResolver.GetByName(x)?.Id, })
				.Select(x => $"{x.TagId}")
				.Distinct()
				.WhereIsNotBlank()
				.ToList();
			foreach (string _Tag in _MatterTags)
			{
				Frame<TagRelatedEntityPacket> _Relation = new()
				{
					Original =
					{
						Id = Frame.AggregateId(_Packet, _MatterId, _Tag),
						Tag = { Id = _Tag, },
						RelatedTo = PolymorphicIds.From(_MatterId, _Packet),
					},
				};
				yield return _Relation.Create();
			}
		}
		if (_Matter is null)
		{
			Frame<ErrorPacket> _Data = new()
			{
				Original =
				{
					Id = Frame.RandomId(),
					Kind = Strings.Get(() => Strings.Matter_DataNotFound_Kind),
					Subject = Strings.Get(() => Strings.Matter_DataNotFound_Subject()),
					Parent = PolymorphicIds.From(_MatterId, _Packet),
				},
				Source =
				{
					Content = Serialize(Summary),
					View_Url = GetViewUrl(Summary),
				},
			};
			yield return _Data.Create();
		}

	}
	protected override IAsyncEnumerable<MatterReportItem> GetItemsAsync(CancellationToken Token) => Cache;
}
