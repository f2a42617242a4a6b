/*
 * Declares the concrete annotation record used by the annotation endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record AnnotationJson : AnnotationBaseJson;
