/*
 * Keys of a fault object; Errors maps to the singular "error" key, and "type" holds a string.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class FaultSchema
    {
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Type = "type";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Errors = "error";
    }
}
