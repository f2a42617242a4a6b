using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// Interface for classes containing record type filter logic.
/// </summary>
public interface IRecordTypeFilter
{
    /// <summary>
    ///  Checks whether a record type of a deserialized json record is matching the filter
    /// </summary>
    /// <param name="RecordType">Record type from deserialized json object</param>
    /// <returns>'true' if filter matches</returns>
    bool IsMatch(RecordTypeJsonBase RecordType);
}
