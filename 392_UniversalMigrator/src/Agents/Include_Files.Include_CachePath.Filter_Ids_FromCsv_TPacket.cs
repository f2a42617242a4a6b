/*
 * Loads include rows from the packet type's cached CSV and answers whether a given Id is included.
 * A blank path or a missing file yields no rows, and with no rows every Id counts as included.
 */
using CsvHelper;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public class Filter_Ids_FromCsv<TPacket> : AsyncLookup<string, Filter_Csv>
    where TPacket : Packet, new()
{

    public required Filter_Ids_FromCsv_CachePath<TPacket> CachePath { get; init; }

    protected override string GetId(Filter_Csv Input)
        => Input.Id.Coalesce();

    public bool IsFiltering()
        => Values.Any();

    public bool IsIdExcluded(string Id)
        => IsIdIncluded(Id) is false;

    public IEnumerable<string> AllIncludedIds()
    {
        // The result is materialized with ToList, so later changes to the loaded values are not
        // reflected in it.
        return this
               .Values
               .Select(x => x.Id)
               .WhereIsNotBlank()
               .Where(x => IsIdIncluded(x))
               .ToList();
    }

    public bool IsIdIncluded(string Id)
    {
        bool Result = false;

        if (IsFiltering() is false)
        {
            Result = true;
        }
        else
        {
            // With duplicate rows for one Id, any row whose Include is true wins; for example,
            // rows "false" and "true" for the same Id include it. An Id with no row is excluded.
            Result = ByIds.TryGetValue(Id)
                          .Any(x => x.Include.IsTrue());
        }

        return Result;
    }

    #region ShouldIncludeId

    protected override async IAsyncEnumerable<Filter_Csv> GetValuesAsync()
    {
        LinkedList<Filter_Csv> Csvs = new();
        string CsvPath = CachePath.GetCsvPath();

        if (CsvPath.IsNotBlank() &&
            File.Exists(CsvPath))
        {
            Csvs = Read.FromFile<Filter_Csv>(CsvPath);
        }

        foreach (Filter_Csv Csv in Csvs)
        {
            yield return Csv;
        }
    }

    #endregion

}
