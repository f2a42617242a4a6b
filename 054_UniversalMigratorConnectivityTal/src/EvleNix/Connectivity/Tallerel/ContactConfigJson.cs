using System.Text.Json;

namespace EvleNix.Connectivity.Tallerel;

/// <summary>Configuration for this organization.</summary>
/// <seealso cref="ContactConfigEndpoint"/>
public record class ContactConfigJson : JsonRecord;
