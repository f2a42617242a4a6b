/*
 * Declares the concrete email record used by the email endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record EmailJson : EmailBaseJson;
