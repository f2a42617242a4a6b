/*
 * Keys of a group line's detail: a single-precision "Quantity" and a "Line" array of
 * LineItemSchema entries, so lines nest inside groups.
 */
using System;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class GroupLineDetailSchema
    {
        /// <summary json-type="System.Single">
        /// 
        /// </summary>
        public const string Quantity = "Quantity";
        /// <summary json-type="LineItemSchema[]">
        /// 
        /// </summary>
        public const string LineItems = "Line";
    }
}
