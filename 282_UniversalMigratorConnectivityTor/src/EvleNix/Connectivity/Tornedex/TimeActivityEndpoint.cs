using EvleNix.Connectivity.DynamicsBase;

namespace EvleNix.Connectivity.Tornedex{

    /// <summary>
    /// Binds time entry records to their table; the record type is declared elsewhere in this
    /// namespace.
    /// </summary>
    public class TimeActivityEndpoint 
        : TableEndpointBase<TimeActivityJson, ApiClient> {
        public TimeActivityEndpoint ()
            : base (table: EndpointTables.TimeActivity) {

        }
    }

}
