using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class BankAccountApiQuery() : EndpointApiQuery<string, BankAccountJson>();

/// <summary>
/// Bank accounts keyed by string, loaded from their endpoint query.
/// </summary>
public class BankAccountApiCache() : AsyncDictionary<string, BankAccountJson, BankAccountJson>.FromQuery<BankAccountApiQuery>();
