/*
 * Agent options that add an optional Delay to the inherited settings.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_BotClicker
    : AuthorizationAgentOptions
{
    public TimeSpan? Delay { get; init; }

    /// <summary>
    /// An explicit copy constructor replaces the generated one, so Delay must be copied here or
    /// with-expressions would drop it.
    /// </summary>
    protected Authorization_BotClicker(Authorization_BotClicker original) : base(original) {
        this.Delay = original.Delay;
    }
    public Authorization_BotClicker() : base() { }
}
