/*
 * Maps one-letter legacy marital status codes to MaritalStatus values, ignoring case.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;




internal static class MaritalStatuses
{

    /// <summary>
    /// Upper-casing with the invariant culture makes "m" give Unknown_M; any other text, including
    /// empty, gives Unknown.
    /// </summary>
    public static MaritalStatus Parse(string Input) =>
          Input.ToUpperInvariant() switch
          {
              "M" => MaritalStatus.Unknown_M,
              "L" => MaritalStatus.Unknown_L,
              "D" => MaritalStatus.Unknown_D,
              "W" => MaritalStatus.Unknown_W,
              "E" => MaritalStatus.Unknown_E,
              "N" => MaritalStatus.Unknown_N,
              "Y" => MaritalStatus.Unknown_Y,
              _ => MaritalStatus.Unknown
          };
}
