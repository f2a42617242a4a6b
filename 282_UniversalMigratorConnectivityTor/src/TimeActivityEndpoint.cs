/*
 * Binds time activity records to the TimeActivity table, relying entirely on the shared table
 * endpoint base.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex{

    public class TimeActivityEndpoint 
        : TableEndpointBase<TimeActivityJson, ApiClient> {
        public TimeActivityEndpoint ()
            : base (TableName: EndpointTables.TimeActivity) {

        }
    }

}
