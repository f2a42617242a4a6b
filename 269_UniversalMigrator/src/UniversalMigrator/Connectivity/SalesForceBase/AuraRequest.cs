/*
 * Bundles an Aura action message with optional context and token strings; all three are init-only
 * properties.
 */
#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraRequest : DisplayRecord
{
	public AuraRequestMessageJson Message
	{
		get => _Message;
		init => _Message = value;
	}
	private readonly AuraRequestMessageJson _Message;

	public string? AuraContext { get; init; }

	public string? AuraToken { get; init; }
}
