/*
 * Matter-client cache taking all behaviour from MatterClientApiCache_Load, adding no members.
 */
namespace UniversalMigrator.Common.FenviRex.Agents;

public class MatterClientApiCache : MatterClientApiCache_Load { }
