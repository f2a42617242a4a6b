namespace UniversalMigrator.Wpf
{
    public partial class DatabaseConnectionModel : DisplayClass
    {
        /// <summary>
        /// Gets or sets a connection string template.
        /// </summary>
        private string ConnectionStringTemplate { get { return connectionDetail13; } set { connectionDetail13 = value; } }

        /// <summary>
        /// Gets or sets a connection string suffix.
        /// </summary>
        private string ConnectionStringSuffix { get { return connectionDetail14; } set { connectionDetail14 = value; } }
    }
}
