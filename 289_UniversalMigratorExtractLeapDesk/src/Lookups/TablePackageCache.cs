/*
 * Fetches the table package for each active admin table in TableDetailsCache.Values, one API call
 * per table, and yields the parsed tables keyed by TableId.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;
using Table = UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint.Table;
using AdminTable = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData.Table;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class TablePackageCache : DictionaryApiCache<string, Table> {
    public required TableDetailsCache Cache { protected get; init; }

    protected override string GetId(Table Input) => Input.TableId;

    protected override async IAsyncEnumerable<Table> GetValuesAsync(IApiClient ApiClient) {
        foreach (AdminTable? item in Cache.Values) {
            // Blank ids and inactive tables are skipped before any request is made.
            if (item.TableId.IsNotBlank() && item.IsActive()) {
                // Requests run one after another, each awaited before the next table is checked.
                Table? table = (await ApiClient.DesignTokens.GetSingleTablePackageAsync(item.TableId).DefaultAwait()).GetTable();

                // A package that yields no table is dropped instead of being cached.
                if (table is not null) {
                    yield return table;
                }
            }
        }
    }
}
