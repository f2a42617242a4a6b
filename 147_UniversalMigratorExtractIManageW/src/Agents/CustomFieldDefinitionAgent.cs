/*
 * Turns the fixed set of custom field definitions into migration frames, one per definition. Each
 * frame carries a display caption and a description taken from a caption cache. GetItemsAsync
 * builds the frames only when the Include_DocumentFileCustomFieldDefinition flag is enabled. It
 * looks up each definition in Cache twice: once by its reference code and once by that code with a
 * caption suffix. ConvertItemAsync then passes every produced item through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents
{
    class CustomFieldDefinitionAgent : Agent<object, UniversalMigrator.Agents.Include_Any>
    {
        // External Properties
        public required UniversalMigrator.Agents.Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

        // External Dependencies
        public required UniversalMigrator.Common.IManageWork.Caching.CaptionApiCache_ById Cache { protected get; init; }

        /// <summary>
        /// Hands each item back as it is, so the frame built in GetItemsAsync is the agent's
        /// output.
        /// </summary>
        protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync( object Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext, AgentContext Context )
        {
            yield return Input;
        }
        protected override async System.Collections.Generic.IAsyncEnumerable<object> GetItemsAsync( System.Threading.CancellationToken Token )
        {
            var _Type = UniversalMigrator.Storage.MigrationDbContextTables.DocumentFilePacket;
            // When the flag is off, nothing is yielded and the agent emits no items.
            if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_DocumentFileCustomFieldDefinition))
            {
                foreach (var _CustomFieldDefinition in UniversalMigrator.Common.IManageWork.CustomFieldDefinitions.Definitions)
                {
                    var ( _, _Definition ) = _CustomFieldDefinition;
                    var _Xref = $"{UniversalMigrator.Storage.Internal.Private.ReferenceCodes.CustomFieldDefinition}{_Definition.Id}";
                    // For a definition with Id 5, the two cache keys are the reference code
                    // followed by 5, and the same code followed by 5.caption.
                    var _CaptionId = $"{UniversalMigrator.Storage.Internal.Private.ReferenceCodes.CustomFieldDefinition}{_Definition.Id}.caption";
                    // A key absent from the cache gives an empty array instead of null, so later
                    // steps see no captions rather than failing.
                    var _ApiCaptionItems = Cache.ByIds.TryGetValue(_Xref, null).EmptyIfNull().ToImmutableArray();
                    // ToDictionary throws if two cached captions share a locale.
                    var _ApiCaptions = _ApiCaptionItems.ToDictionary(x => x.Locale);
                    // Picks, among captions with a non-blank label, the one whose locale has the
                    // lowest sort order; it is null if none qualifies.
                    var _ApiCaption = _ApiCaptionItems.Where(x => x.Label.IsNotBlank()).OrderBy(x => UniversalMigrator.Connectivity.IManageWork.CaptionLocales.GetSortOrder(x.Locale)).FirstOrDefault();
                    // Subject becomes that label, or the reference code itself when no label was
                    // found; the description below falls back the same way to the caption key.
                    var _SerializedCaption = new[] { _ApiCaption?.Label, _Xref }.WhereIsNotBlank().Coalesce();
                    var _FallbackCaptionItems = Cache.ByIds.TryGetValue(_CaptionId, null).EmptyIfNull().ToImmutableArray();
                    var _FallbackCaptions = _FallbackCaptionItems.ToDictionary(x => x.Locale);
                    var _FallbackCaption = _FallbackCaptionItems.Where(x => x.Label.IsNotBlank()).OrderBy(x => UniversalMigrator.Connectivity.IManageWork.CaptionLocales.GetSortOrder(x.Locale)).FirstOrDefault();
                    var _SerializedFallback = new[] { _FallbackCaption?.Label, _CaptionId }.WhereIsNotBlank().Coalesce();
                    var _Source = new { Definition = _Definition, ApiCaptions = _ApiCaptions, FallbackCaptions = _FallbackCaptions };
                    var _Frame = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CustomFieldDefinitionPacket>();
                    _Frame.Original.Id = AgentHelpers.GetCustomId(_Definition.Id);
                    _Frame.Original.Kind = _Definition.Type;
                    // The numeric definition id also serves as the display order.
                    _Frame.Original.DisplayOrder = _Definition.Id;
                    _Frame.Original.ReferenceCode = _Xref;
                    _Frame.Original.Subject = _SerializedCaption;
                    _Frame.Original.Description = _SerializedFallback;
                    _Frame.Original.Parent.Type = _Type;
                    // Content keeps the definition plus every cached caption keyed by locale, not
                    // only the chosen ones.
                    _Frame.Source.Content = AgentHelpers.Serialize(_Source);
                    _Frame.Source.View_Url = GetViewUrl(_Definition);
                    yield return _Frame.Create();
                }
            }
        }
    }
}
