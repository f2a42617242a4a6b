/*
 * Default concurrency for ID searches is 4. ConcurrencyMethod returns the live property value.
 */
namespace CYNOVIA.Clio.Http
{
    public static partial class Configuration
    {
        public static partial class IdSearch
        {
            public static int Concurrency { get; private set; } = 4;

            public static int ConcurrencyMethod() => Concurrency;
        }
    }
}
