/*
 * Gives the two JSON keys of a description line's detail object: a RefSchema tax code and the
 * "ServiceDate" date.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class DescriptionLineDetailSchema
    {
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string TaxCodeId = "TaxCodeRef";
        /// <summary json-type="System.DateTime">
        /// 
        /// </summary>
        public const string Date = "ServiceDate";
    }
}
