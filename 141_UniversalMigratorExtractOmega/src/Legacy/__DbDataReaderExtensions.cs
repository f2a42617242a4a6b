namespace UniversalMigrator.Extract.Omega.Legacy;

internal static class __DbDataReaderExtensions
{
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<DataReaderParserContext, System.Collections.Concurrent.ConcurrentDictionary<string, int>> Keys = new();

    extension(DataReaderParserContext Context)
    {
        // Reads a long from the column named "ID" unless another name is passed.
        public long Id(string Field = "ID") => Context.TryParseLong(Field);

        // The key of a row; a row repeating an earlier key of the same result takes the key and its count, e.g. the second takes (Key, "2").
        public string Unique(string Key) => Keys.GetOrCreateValue(Context).AddOrUpdate(Key, 1, (_, N) => N + 1) is var N and > 1 ? Frame.AggregateId(Key, $"{N}") : Key;
    }
}
