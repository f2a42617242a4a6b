/*
 * Keys of a subtotal line's detail: only "ItemRef", a RefSchema object.
 */
namespace UniversalMigrator.Connectivity.Quickbooks
{
    public static class SubTotalLineDetailSchema
    {
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ItemId = "ItemRef";
    }
}
