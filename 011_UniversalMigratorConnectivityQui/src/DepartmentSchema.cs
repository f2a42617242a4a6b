/*
 * Supplies JSON key names for a department record, including the keys that place it under a parent
 * department.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// ParentDepartmentId reads "ParentRef", a RefSchema object, while ParentDepartmentId_Exists
    /// reads the Boolean "SubDepartment" key; they are separate keys in the JSON and nothing here
    /// derives one from the other.
    /// </summary>
    public static class DepartmentSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "Name";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_FullyQualified = "FullyQualifiedName";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ParentDepartmentId = "ParentRef";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string ParentDepartmentId_Exists = "SubDepartment";

        #endregion

        #region State

        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";

        #endregion
    }
}
