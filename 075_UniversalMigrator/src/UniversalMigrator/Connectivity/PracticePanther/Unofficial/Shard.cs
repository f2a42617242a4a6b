namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// One site of the service's web application: the host that every route is joined to, and the
/// routes of the lists and downloads that are read through the site's own pages. The host and the
/// routes are texts that are not in this repository: each route defaults to its own name, and a
/// setting gives them.
/// </summary>
public record Shard : DisplayRecord
{
	public string Name { get; init; } = string.Empty;
	public string HostName { get; init; } = string.Empty;

	public string AttachmentListApi { get; init; } = nameof(AttachmentListApi);
	public string AttachmentDownloadApi { get; init; } = nameof(AttachmentDownloadApi);
	public string ApplicationsListApi { get; init; } = nameof(ApplicationsListApi);
	public string ApplicationsCreateApi { get; init; } = nameof(ApplicationsCreateApi);
	public string ApplicationsUpdateApi { get; init; } = nameof(ApplicationsUpdateApi);
	public string ApplicationsDeleteApi { get; init; } = nameof(ApplicationsDeleteApi);
	public string CompanyCustomFields { get; init; } = nameof(CompanyCustomFields);
	public string ConversationListApi { get; init; } = nameof(ConversationListApi);
	public string FeedListApi { get; init; } = nameof(FeedListApi);
	public string ActivityExpenseListApi { get; init; } = nameof(ActivityExpenseListApi);
	public string ActivityFeeListApi { get; init; } = nameof(ActivityFeeListApi);
	public string InvoiceListApi { get; init; } = nameof(InvoiceListApi);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}

public static class Shards
{
	/// <summary>
	/// No site: an application that names none.
	/// </summary>
	public static Shard None { get; } = new() { Name = nameof(None) };

	/// <summary>
	/// The site that a sign-in by user name goes to; its host is text that is not in this repository.
	/// </summary>
	public static Shard Default { get; } = new() { Name = nameof(Default), HostName = nameof(Default) };
}
