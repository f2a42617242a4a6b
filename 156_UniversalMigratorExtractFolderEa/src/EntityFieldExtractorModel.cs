/*
 * Models one extracted entity field's settings for a WPF editor and turns them into a
 * StringValueSource. A single StandardOption reference holds the chosen extraction method, and
 * each Option_Is_* flag is a view of it: reading compares against one ReadOnlyFieldExtractorModels
 * entry, and writing selects that entry. Because only one option can be stored, at most one flag
 * reads true at a time. GetValueSource maps the selected option to a fixed source, or builds a
 * parser-based source when the option is a pattern or a custom regex. The [NotifyPropertyChanged]
 * aspect raises change notifications for these properties.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;


using PostSharp.Aspects;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;
using PostSharp.Patterns.Collections;
using UniversalMigrator.Extract.Folder;
using System.Text.RegularExpressions;
using static UniversalMigrator.Extract.Folder.StringValueSources;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf

{
    [NotifyPropertyChanged]
    public class EntityFieldExtractorModel : DisplayClass

    {
        /// <summary>
        /// Keeps the owning entity model so the field stays tied to one parent for its whole life.
        /// </summary>
        public EntityFieldExtractorModel(EntityExtractorModel Parent)
        {
            this.Parent = Parent;
        }

        /// <summary>
        /// Get-only, so the parent can't be changed after construction.
        /// </summary>
        public EntityExtractorModel Parent { get; }
        public string Name { get; set; } = "";
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Extends the base debugger text with the field name as its id and the Enabled flag as its
        /// status.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Name).Status.IsEnabled(Enabled);
        }

        /// <summary>
        /// Every Option_Is_* flag reads and writes through this property, so its setter's filter
        /// applies to all of them.
        /// </summary>
        public ReadOnlyFieldExtractorModel StandardOption
        {
            get => StandardOption_Internal;
            set
            {
                // Null and header entries are silently ignored, so the previous selection stays in
                // place. Header models can appear in an option list but can never be the chosen
                // extraction method.
                if (value is not null && !value.IsHeader) StandardOption_Internal = value;
            }
        }
        /// <summary>
        /// Defaults to Path_Name, so a new field reports Option_Is_Path_Name as true until another
        /// option is chosen.
        /// </summary>
        ReadOnlyFieldExtractorModel StandardOption_Internal = ReadOnlyFieldExtractorModels.Path_Name;

        /// <summary>
        /// One instance is created per field and is never replaced. Its Pattern is only read when
        /// the Custom option is selected.
        /// </summary>
        public MutableFieldExtratorModel CustomOption { get; } = new MutableFieldExtratorModel();

        /// <summary>
        /// Default true. GetValueSource never reads this flag or OnError_Path_Full.
        /// </summary>
        public bool OnError_Warn { get; set; } = true;

        public bool OnError_Path_Full { get; set; } = true;

        /// <summary>
        /// Picks the source from the first flag that is true, in the order shown. For example, with
        /// StandardOption set to Space_Right, every fixed-source test fails, Option_Is_Parser is
        /// true, and the pattern chain picks Space.RightParser.
        /// </summary>
        public StringValueSource GetValueSource()
        {
            // This is the fallback when StandardOption matches none of the checked entries; it is
            // the same value as StringValueSources.Path_Full, imported through the static using.
            StringValueSource source = Path_Full;
            if (Option_Is_Full_Hash)
                source = StringValueSources.Full_Hash;
            else if (Option_Is_Path_Hash)
                source = StringValueSources.Path_Hash;
            else if (Option_Is_Path_Full)
                source = StringValueSources.Path_Full;
            else if (Option_Is_Path_Name)
                source = StringValueSources.Path_Name;
            else if (Option_Is_Random)
                source = StringValueSources.Random;
            else if (Option_Is_None)
                source = StringValueSources.None;
            else if (Option_Is_Parser)
            {
                // AnyParser stays in place when the Custom option is chosen but its pattern can't
                // be turned into a regex.
                var parser = StringValueSources.Patterns.AnyParser;
                if (Option_Is_Custom)
                {
                    // Any exception from parsing the custom pattern or building the parser is
                    // swallowed, so a half-typed pattern in the editor can't make this method
                    // throw.
                    try
                    {
                        // The custom regex replaces the Regex of the ValueNamedCapture parser
                        // through a with-expression, which leaves the shared Parsers instance
                        // unchanged.
                        Regex? regex = CustomOption.Pattern.Parse().AsRegex().GetValue();
                        parser = Parsers.ValueNamedCapture with { Regex = regex };
                    }
                    catch
                    {
                    }
                }

                // For the Custom option none of these tests match, so the parser built from the
                // custom regex, or AnyParser, is the one used.
                if (Option_Is_ClientMatter_Dash_Client)
                    parser = StringValueSources.Patterns.ClientMatter.Dash.ClientParser;
                else if (Option_Is_ClientMatter_Dash_Matter)
                    parser = StringValueSources.Patterns.ClientMatter.Dash.MatterParser;
                else if (Option_Is_ClientMatter_Dash_Whole)
                    parser = StringValueSources.Patterns.ClientMatter.Dash.FullParser;
                else if (Option_Is_ClientMatter_Dot_Client)
                    parser = StringValueSources.Patterns.ClientMatter.Dot.ClientParser;
                else if (Option_Is_ClientMatter_Dot_Matter)
                    parser = StringValueSources.Patterns.ClientMatter.Dot.MatterParser;
                else if (Option_Is_ClientMatter_Dot_Whole)
                    parser = StringValueSources.Patterns.ClientMatter.Dot.FullParser;
                else if (Option_Is_Space_Left)
                    parser = StringValueSources.Patterns.Space.LeftParser;
                else if (Option_Is_Space_Right)
                    parser = StringValueSources.Patterns.Space.RightParser;
                else if (Option_Is_Dash3_Left)
                    parser = StringValueSources.Patterns.Dash3.LeftParser;
                else if (Option_Is_Dash3_Right)
                    parser = StringValueSources.Patterns.Dash3.RightParser;
                // Every parser-based choice is wrapped with Path_Name as the second argument to
                // FromParser.
                source = StringValueSources.FromParser(parser, StringValueSources.Path_Name);
            }
            return source;
        }

        #region standard options

        /// <summary>
        /// Same shape for every flag below: the getter compares by reference with one entry, and
        /// the setter selects that entry without reading the incoming bool.
        /// </summary>
        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Full_Hash
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Full_Hash; }
            // Assigning false still selects Full_Hash, because the setter ignores the value it is
            // given.
            set { StandardOption = ReadOnlyFieldExtractorModels.Full_Hash; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Path_Hash
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Path_Hash; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Path_Hash; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Path_Full
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Path_Full; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Path_Full; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Path_Name
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Path_Name; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Path_Name; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Random
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Random; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Random; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Dash3_Left
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Dash3_Left; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Dash3_Left; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Dash3_Right
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Dash3_Right; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Dash3_Right; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Space_Left
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Space_Left; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Space_Left; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Space_Right
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Space_Right; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Space_Right; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dot_Whole
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dot_Whole; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dot_Whole; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dot_Client
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dot_Client; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dot_Client; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dot_Matter
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dot_Matter; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dot_Matter; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dash_Whole
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dash_Whole; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dash_Whole; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dash_Client
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dash_Client; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dash_Client; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_ClientMatter_Dash_Matter
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.ClientMatter_Dash_Matter; }
            set { StandardOption = ReadOnlyFieldExtractorModels.ClientMatter_Dash_Matter; }
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_None
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.None; }
            set { StandardOption = ReadOnlyFieldExtractorModels.None; }
        }

        /// <summary>
        /// Selecting Custom switches GetValueSource to the regex read from CustomOption.Pattern.
        /// </summary>
        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool Option_Is_Custom
        {
            get { return StandardOption == ReadOnlyFieldExtractorModels.Custom; }
            set { StandardOption = ReadOnlyFieldExtractorModels.Custom; }
        }

        /// <summary>
        /// Read-only and derived: the getter reads the other flags, which in turn depend on
        /// StandardOption.
        /// </summary>
        [SafeForDependencyAnalysis]
        public bool Option_Is_Parser
        {
            get
            {
                // True for Custom and the ten pattern options (the six ClientMatter, two Space and
                // two Dash3 entries), which are exactly the cases GetValueSource handles in its
                // parser branch.
                return Option_Is_Custom ||
            Option_Is_ClientMatter_Dash_Client ||
              Option_Is_ClientMatter_Dash_Matter ||
              Option_Is_ClientMatter_Dash_Whole ||
            Option_Is_ClientMatter_Dot_Client ||
              Option_Is_ClientMatter_Dot_Matter ||
              Option_Is_ClientMatter_Dot_Whole ||
            Option_Is_Space_Left ||
              Option_Is_Space_Right ||
            Option_Is_Dash3_Left ||
            Option_Is_Dash3_Right;
            }
        }
        #endregion standard options

    }
}
