namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
/// The texts the task agent names (the resource file is not in this repository): the names of the
/// two related-record references, and the task status that means not started.
/// </summary>
internal static class TaskEntryAgent_Text
{
	public const string RelatedToRefs__WhoId = "WhoId";
	public const string RelatedToRefs__WhatId = "WhatId";
	public const string Status__NotStarted = "Not Started";
}
