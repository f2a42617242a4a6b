/*
 * Lists the JSON keys of one transaction line: the shared Amount, Description, LinkedTxn and
 * ProjectRef keys, and one key per kind of line detail. Each detail key's json-type names the
 * schema class listing the keys inside that detail object, which is how a reader steps from a line
 * into its detail.
 */
namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// The detail key values must match the JSON exactly: most end in "Detail", while SubTotalLine
    /// uses "SubTotalLine", whose json-type is SubTotalLineDetailSchema. GroupLineDetailSchema in
    /// turn holds a "Line" array of LineItemSchema entries, so lines can nest.
    /// </summary>
    public static class LineItemSchema
    {
        #region ••• Details

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Amount = "Amount";

        /// <summary json-type="System.String">
        /// </summary>
        public const string Description = "Description";

        /// <summary json-type="LinkedTransactionSchema[]">
        /// 
        /// </summary>
        public const string LinkedTransactions = "LinkedTxn";

        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ProjectId = "ProjectRef";

        /// <summary json-type="AccountBasedExpenseLineDetailSchema">
        /// 
        /// </summary>
        public const string AccountBasedExpenseLineDetail = "AccountBasedExpenseLineDetail";
        /// <summary json-type="ItemBasedExpenseLineDetailSchema">
        /// 
        /// </summary>
        public const string ItemBasedExpenseLineDetail = "ItemBasedExpenseLineDetail";
        /// <summary json-type="SalesItemLineDetailSchema">
        /// 
        /// </summary>
        public const string SalesItemLineDetail = "SalesItemLineDetail";

        /// <summary json-type="GroupLineDetailSchema">
        /// 
        /// </summary>
        public const string GroupLineDetail = "GroupLineDetail";
        /// <summary json-type="DescriptionLineDetailSchema">
        /// 
        /// </summary>
        public const string DescriptionLineDetail = "DescriptionLineDetail";
        /// <summary json-type="DiscountLineDetailSchema">
        /// 
        /// </summary>
        public const string DiscountLineDetail = "DiscountLineDetail";
        /// <summary json-type="SubTotalLineDetailSchema">
        /// 
        /// </summary>
        public const string SubTotalLine = "SubTotalLine";
        /// <summary json-type="ReimburseLineDetailSchema">
        /// 
        /// </summary>
        public const string ReimburseLineDetail = "ReimburseLineDetail";

        #endregion
    }
}
