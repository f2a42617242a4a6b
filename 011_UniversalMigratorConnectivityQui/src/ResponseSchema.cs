/*
 * Top-level response keys: "fault", holding a FaultSchema object, and "time", a DateTime; both are
 * lower-case.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class ResponseSchema
    {
        /// <summary json-type="FaultSchema">
        /// 
        /// </summary>
        public const string Fault = "fault";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Time = "time";
    }
}
