/*
 * Supplies display names for agent types by overriding the OutputLocalizer dictionary hook. Both
 * document category agent types map to the same name, so several types can share one label.
 */
#nullable enable

using UniversalMigrator.Extract.Worldox.Agents;

namespace UniversalMigrator.Extract.Worldox;

internal class Localizer
  : OutputLocalizer
{
  protected override IDictionary<System.Type, string> CreateFriendlyTypeNames()
  {
    return new Dictionary<System.Type, string>
    {
      {typeof(MatterAgent), $"Matter"},
      {typeof(DocumentFileAgent), $"Document File"},
      {typeof(DocumentCategory1Agent), $"Document Category"},
      {typeof(DocumentCategory2Agent), $"Document Category"},
      {typeof(UserAgent), $"User"}
    };
  }
}
