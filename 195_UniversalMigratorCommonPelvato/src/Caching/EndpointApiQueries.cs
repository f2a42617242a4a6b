using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// Expense activities read from their endpoint query.
/// </summary>
public class ExpenseActivityApiQuery() : EndpointApiQuery<string, ExpenseActivityJson>();

/// <summary>
/// Matter notes read from their endpoint query.
/// </summary>
public class MatterNoteApiQuery() : EndpointApiQuery<string, MatterNoteJson>();

/// <summary>
/// The contacts linked to matters, read from their endpoint query.
/// </summary>
public class MatterParticipatingContactApiQuery() : EndpointApiQuery<string, MatterParticipatingContactJson>();

/// <summary>
/// Task entries read from their endpoint query.
/// </summary>
public class TaskEntryApiQuery() : EndpointApiQuery<string, TaskEntryJson>();

/// <summary>
/// Time activities read from their endpoint query (the sync feed).
/// </summary>
public class TimeActivityApiQuery() : EndpointApiQuery<string, TimeActivityJson>();
