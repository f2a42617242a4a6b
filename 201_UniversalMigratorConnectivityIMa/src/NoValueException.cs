/*
 * Protocol violation raised when a response carries no usable value.
 */
using System.Net;


using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public class NoValueException : ProtocolViolationException {
        public NoValueException() : base(di.bhl()) {
        }
    }


}
