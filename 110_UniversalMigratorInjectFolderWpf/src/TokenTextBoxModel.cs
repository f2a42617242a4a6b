/*
 * Checks a path template against a set of allowed token names. PostSharp's NotifyPropertyChanged
 * aspect makes the class raise PropertyChanged, and the constructor subscribes to it. Each
 * property change then re-parses Template, refills BadTokens with the unknown token names and sets
 * the flag that the status properties derive from.
 */
using System.ComponentModel;
using System.Linq;

using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Immutable;

using StringTokenFormatter.Impl;

namespace UniversalMigrator.Inject.Folder.Wpf
{
    [NotifyPropertyChanged]
    public class TokenTextBoxModel
    {
        public string Template { get; set; } = "";
        public ObservableCollection<string> Template_Options { get; } = new ObservableCollection<string>();

        public ImmutableArray<string> ValidTokens { get; set; } = ImmutableArray<string>.Empty;
        public ObservableCollection<string> BadTokens { get; } = new ObservableCollection<string>();

        public bool Status_IsValid => !Status_IsError;
        public bool Status_IsError => Status_IsError_BadToken;

        public bool Status_IsError_BadToken { get; set; }

        public TokenTextBoxModel()
        {
            if (this is INotifyPropertyChanged Notifier)
            {
                Notifier.PropertyChanged += This_PropertyChanged;
            }
        }

        void This_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var x = FieldSet.ParsePathTemplate(Template);
            var UnknownTokens = GetBadTokens(x, ValidTokens);
            BadTokens.Clear();
            BadTokens.Add(UnknownTokens);
            Status_IsError_BadToken = UnknownTokens.Any();
        }

        List<string> GetBadTokens(IEnumerable<InterpolatedString> Input, ImmutableArray<string> ValidTokens)
        {
            // Token names are matched case-insensitively. For example, with ValidTokens holding
            // Name, tokens name and Id yield only Id.
            var results =
                Input
                .SelectMany(x => x.Segments.OfType<InterpolatedStringTokenSegment>(), (x, y) => (x, y))
                .Where(e =>
                ValidTokens.Contains(((InterpolatedStringTokenOnlySegment)e.y).Token, StringComparer.InvariantCultureIgnoreCase) ==
                false)
                .Select(e =>
                (((InterpolatedStringTokenOnlySegment)e.y).Token)
                );

            // Distinct uses the default comparer, so two unknown tokens that differ only in case
            // are both kept.
            return
                results
                .Distinct()
                .ToList();
        }

    }
}
