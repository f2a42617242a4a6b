/*
 * Names the lower-case JSON keys of one error entry: string "code" and "message", and "detail",
 * whose json-type is System.Object, so its shape is not fixed here.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class ErrorSchema
    {
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Code = "code";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Message = "message";
        /// <summary json-type="System.Object">
        /// 
        /// </summary>
        public const string Detail = "detail";
    }
}
