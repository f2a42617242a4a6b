/*
 * Company record pairing company attributes with company links through JsonBase.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CompanyJson :
    JsonBase<CompanyJsonAttributes, CompanyJsonLinks>;
