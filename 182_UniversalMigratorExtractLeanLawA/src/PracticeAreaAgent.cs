/*
 * Converts each practice area record from the injected query into one practice area packet when
 * Include_PracticeArea is enabled, using the record's Id and Label and keeping the serialized
 * input as source content.
 */
using System.Threading;

using static UniversalMigrator.Common.LeanLaw.JsonHelpers;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

[Implementation("{14F7427D-FC04-4E9E-B184-5266D60CB998}")]
internal class PracticeAreaAgent : Agent<PracticeAreaJson, Include_PracticeArea>
{
	[ParameterFlag(nameof(Include_PracticeArea),
		 Name = nameof(Include_PracticeArea),
		 IsValueInterpretedAsEnabled = false,
		 Title = "Include Practice Area Packet",
		 Description = "")]
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	public required PracticeAreaApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext)
	{
		// matterId holds this practice area's Id and is evaluated, with its Fail() fallback,
		// before the flag check.
		string matterId = Input.Id ?? Fail();
		if (Include_PracticeArea.IsEnabled())
		{
			Frame<PracticeAreaPacket> packet = new Frame<PracticeAreaPacket>()
			{
				Original = { Id = matterId, Subject = Input.Label ?? Fail() },
				Source = { Content = Serialize(Input) }
			}.Create();
			yield return packet;
		}
	}

	protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
