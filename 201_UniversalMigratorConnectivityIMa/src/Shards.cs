namespace UniversalMigrator.Connectivity.IManageWork;

public static class Shards {
    public static Shard CloudIManage { get; }

    static Shards() {
        CloudIManage = Parse("cloudimanage.com");
    }

    /// <summary>
    ///     Parses the DNS name of a shard into a <see cref="Shard"/> with resolved URIs.
    /// </summary>
    /// <param name="Input">
    ///     The shard's domain.
    /// </param>
    /// <exception cref="UriFormatException"></exception>
    public static Shard Parse(
        string Input
    ) => TryParse(Input) ?? throw new UriFormatException("Failed to parse host name.");

    /// <summary>
    ///     Tries to parse the <paramref name="Input"/> as a shard domain.
    /// </summary>
    public static Shard? TryParse(
        string Input
    ) {
        Shard? Response = null;
        foreach (var Option in (string[])[Input, $"https://{Input}"]) {
            if (Uri.TryCreate(Option, UriKind.Absolute, out var x)) {
                Response = new() {
                    Name = x.Host,
                    ApiHost = ShardHosts.CreateHttps(x.Host),
                };
                break;
            }
        }
        // Null when neither form parses as an absolute URI.
        return Response;
    }
}
