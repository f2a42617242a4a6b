/*
 * Exposes client and matter codes; any type with a matter code also carries a client code.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy {
    interface IHasClient {
        string ClientCode { get; }
    }

    interface IHasMatter : IHasClient {
        string MatterCode { get; }
    }
}
