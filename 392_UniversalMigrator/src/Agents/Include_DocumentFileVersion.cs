/*
 * An engine option that chooses which versions of a document's files to keep, through two optional
 * sub-options, Latest and Historical. IsEnabled is true if either sub-option is enabled. Filter
 * trims an ordered version sequence to match, treating the last item as the current version and
 * every earlier item as history.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;

namespace UniversalMigrator.Agents
{
	public record Include_DocumentFileVersion : EngineOption, IActivateEngineOption, IFlagEngineOption
	{
		public Include_DocumentFileVersion_Latest Latest { get; init; }
		public Include_DocumentFileVersion_Historical Historical { get; init; }

		public Include_DocumentFileVersion()
		{
		}

		public Include_DocumentFileVersion(Include_DocumentFileVersion_Latest Latest = null, Include_DocumentFileVersion_Historical Historical = null)
		{
			this.Latest = Latest;
			this.Historical = Historical;
		}

		protected Include_DocumentFileVersion(Include_DocumentFileVersion original) : base(original)
		{
			Latest = original.Latest;
			Historical = original.Historical;
		}

		/// <summary>
		/// The IFlagOption call forwards to the public virtual IsEnabled, so an override in a
		/// derived record also changes what callers through the interface see.
		/// </summary>
		bool IFlagOption.IsEnabled()
		{
			return IsEnabled();
		}

		public virtual bool IsEnabled()
		{
			return FlagOptions.IsEnabled(Latest, false) || FlagOptions.IsEnabled(Historical, false);
		}

		/// <summary>
		/// OrderedSource must end with the current version. With [v1, v2, v3], turning off
		/// Historical keeps [v3], and turning off Current gives [v1, v2]. With both off, the result
		/// is empty: [v3] first, then nothing. With both on, the sequence is returned as given,
		/// without being materialized.
		/// </summary>
		public IEnumerable<T> Filter<T>(IEnumerable<T> OrderedSource)
		{
			var Value = OrderedSource.EmptyIfNull();

			if (!Includes_Historical())
			{
				Value = Value.TakeLast(1).ToImmutableList();
			}

			if (!Includes_Current())
			{
				Value = Value.SkipLast(1).ToImmutableList();
			}

			return Value;
		}

		public bool Includes_Historical()
		{
			return Includes_Version(false);
		}

		public bool Includes_Current()
		{
			return Includes_Version(true);
		}

		/// <summary>
		/// A null sub-option counts as not included; otherwise FlagOptions.IsEnabled decides, with
		/// false passed as its second argument. Includes_Current and Includes_Historical are thin
		/// wrappers over this method.
		/// </summary>
		public bool Includes_Version(bool IsLatest)
		{
			if (IsLatest)
			{
				return Latest is not null && FlagOptions.IsEnabled(Latest, false);
			}

			return Historical is not null && FlagOptions.IsEnabled(Historical, false);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append("Include_DocumentFileVersion");
			builder.Append(" { ");
			if (PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}
	}
	
}
