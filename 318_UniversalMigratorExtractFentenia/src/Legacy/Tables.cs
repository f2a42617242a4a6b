namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    using System.Data.Common;
    using UniversalMigrator.Extract.Fentenia.Properties;
    using UniversalMigrator.Storage;
    using global::System.ComponentModel.Design;
    
    /// <summary>
    /// an object representing the Fentenia Attorney Tables
    /// </summary>
    internal static class Tables
    {
        /// <summary>
        /// Fixed table ids used in place of a lookup; they must match the ids that the table query
        /// returns.
        /// </summary>
        public static long Contacts
        {
            get;
        } = 114L;
        
        /// <summary>
        /// the Matters Table
        /// </summary>
        public static long Matters
        {
            get;
        } = 58L;
        
        /// <summary>
        /// the <see cref="Document"/> Table
        /// </summary>
        public static long Document
        {
            get;
        } = 44L;
    }
}
