namespace System.Threading.Tasks
{
    /// <summary>
    /// The readers of a legacy database, one for each record type that it lists.
    /// </summary>
    public class LegacyDatabaseInvokers : List<PolymorphicDatabaseInvoker>
    {
        public void Add<T>(PolymorphicDatabaseInvokerFunc<T> Delegate)
        {
            Add(new FuncPolymorphicDatabaseInvoker<T>
            {
                Delegate = Delegate,
            });
        }

        /// <summary>
        /// A reader that qualifies its tables with the schema that the detector finds.
        /// </summary>
        public void Add<T>(LegacyDatabaseSchemaDetector Schema, SchemaPolymorphicDatabaseInvokerFunc<T> Delegate)
        {
            Add(new SchemaFuncLegacyDatabaseInvoker<T>
            {
                Schema = Schema,
                Delegate = Delegate,
            });
        }
    }
}
