/*
 * Single-item response shape; adds nothing beyond DataResponseJson's typed Value.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public record ItemResponseJson<TJson> : DataResponseJson<TJson>;
