/*
 * Reads the header row of one CSV file and yields it, with the file path, as a single result. The
 * agent runs only when both its base checks and the path include are enabled.
 */
namespace UniversalMigrator.Extract.Csv.Agents;

public abstract class ColumnHeaderAgent<TOptions, TFullPath> : AgentBase<TOptions, NoAgentArgs>
    where TOptions : class
    where TFullPath : Include_FullPath
{
    public required TFullPath FullPath
    {
        protected get;
        init;
    }

    protected override bool IsEnabled() => base.IsEnabled() && FullPath.IsEnabled();

    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        var FileName = FullPath.JoinPath();

        // The file and reader stay open until enumeration ends or the enumerator is disposed.
        using var Input = File.OpenText(FileName);
        // Ignore Malformed CSV Records
        var ReaderOptions = DefaultConfiguration.ReaderOptions() with {
            OnMalformedRecord = CsvConfigurationHelpers.OnMalformedRecord.Ignore
        };
        using var Csv = CsvReader.Create(Input, ReaderOptions);
        // When no header is returned, the sequence ends without yielding anything.
        if (Csv.GetDynamicCsvHeader(first: true) is { } Header)
        {
            ColumnHeaderAgentResults Results = new()
            {
                Source = FileName,
                Header = Header,
            };
            yield return Results;
        }
    }
}
