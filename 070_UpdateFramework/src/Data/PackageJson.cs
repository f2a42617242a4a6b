/*
 * Describes one update package as an immutable record: its identity, target architectures, display
 * text, release and distribution details, and two lists of content sources. The constructor gives
 * every member an empty or newly created value, so a default package has no null members.
 */
using System.Diagnostics;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

using ISPlatform = UpdateFramework.Data.Architecture;

namespace UpdateFramework.Data
{
    [DebuggerDisplay("{ToString(),nq}")]
    public record PackageJson : DisplayRecord
    {
        public PackageJson()
        {
            Id = "";
            Architectures = ImmutableHashSet<string>.Empty;
            Name = "";
            Description = "";
            Release = new();
            Distribution = new();
            ConfigSources = ImmutableList<ContentJson>.Empty;
            ContentMirrors = ImmutableList<ContentJson>.Empty;
        }

        public string Id { get; init; }

        public ImmutableHashSet<string> Architectures { get; init; }

        public string Name { get; init; }

        public string Description { get; init; }

        public ReleaseJson Release { get; init; }

        public DistributionJson Distribution { get; init; }

        /// <summary>
        /// Updates and syncs application and update configuration from a given source.
        /// </summary>
        public ImmutableList<ContentJson> ConfigSources { get; init; }

        /// <summary>
        /// Serialized under the JSON key ContentSources, so the file uses a different name than
        /// this property.
        /// </summary>
        [JsonPropertyName("ContentSources")]
        public ImmutableList<ContentJson> ContentMirrors { get; init; }

        /// <summary>
        /// The debugger text shows Id as the identifier, then Name, Release and Distribution as
        /// data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name).Add(Release).Add(Distribution);
    }
}
