/*
 * Reads contact category records from the cached query and turns each one into a single framed
 * packet, but only while the contact category include flag is enabled. The packet holds the
 * record's id, its label as subject, and the serialized source record. GetItemsAsync gives the
 * base class that cached query as the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class ContactCategoryAgent
: Agent<ContactCategoryJson, Include_Any>
{
public required Include_ContactCategory Include_ContactCategory { protected get; init; }
public required ContactCategoryApiQuery Cache { protected get; init; }

protected override async IAsyncEnumerable<object> ConvertItemAsync (ContactCategoryJson Input, QueryExtractorInputContext InputContext)
{
// A missing id or label is stored as an empty string, not null.
var Id = Input.Id ?? string.Empty;
// When the flag is off, the iterator ends without yielding, so the record produces no output.
if (FlagOptions.IsEnabled(Include_ContactCategory))
{
var Original = new Frame<ContactCategoryPacket>{
Original = {
Id = Id,
Subject = Input.Label ?? string.Empty,
},
Source = {Content = Serialize(Input)}
}.Create();
yield return Original;
}
}

protected override IAsyncEnumerable<ContactCategoryJson> GetItemsAsync (CancellationToken Token)
	=> Cache;
}
