/*
 * Declares a memberless record that derives from Activate_Agent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

public record Activate_LibraryDocumentAgent : Activate_Agent;
