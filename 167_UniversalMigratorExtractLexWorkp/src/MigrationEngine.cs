/*
 * Lays out the engine's custom phases: four authentication agents share one locked phase, client
 * info and telemetry each get their own locked phase, and the extraction agents share one final
 * phase created without a lock.
 */
namespace UniversalMigrator.Extract.LexWorkplace;

class MigrationEngine : UniversalMigrator.Engine.MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// The phases are passed in a fixed list, so authentication, client info and telemetry are
    /// placed ahead of the extraction agents; moving an entry changes which phase comes before
    /// another.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase
        (
            InvokeAgent<AccessTokenAuthenticationAgent>(),
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BotClickerAuthenticationAgent>(),
            InvokeAgent<RefreshTokenAuthenticationAgent>()
        ),
        CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
        CreateLockedPhase(InvokeAgent<Agents.Telemetry.TelemetryAgent>()),
        CreatePhase
        (
            InvokeAgent<ContactAgent>(),
            InvokeAgent<ContactTagAgent>(),
            InvokeAgent<DocumentStatusAgent>(),
            InvokeAgent<DocumentTagAgent>(),
            InvokeAgent<DocumentTreeAgent>(),
            InvokeAgent<DocumentTypeAgent>(),
            InvokeAgent<GroupAgent>(),
            InvokeAgent<GroupMembershipAgent>(),
            InvokeAgent<GroupUserAgent>(),
            InvokeAgent<MatterAgent>(),
            InvokeAgent<MatterTagAgent>(),
            InvokeAgent<MatterTypeAgent>(),
            InvokeAgent<OfficeAgent>(),
            InvokeAgent<LogAgent>(),
            InvokeAgent<StaticDataAgent>()
        )
    );
}
