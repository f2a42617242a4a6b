/*
 * Base for a named, typed item whose bytes are read through a stream from each derived record's
 * OpenRead. Derived records add their own Content and chain into the display and printing methods
 * here.
 */
using System;
using System.IO;
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public abstract record ContentPackageItem : DisplayRecord
	{
		public abstract Stream OpenRead();

		public SyncDataType Type { get; init; }
		public String Name { get; init; } = "";

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);

		public override string ToString()
		{
			StringBuilder Builder = new();

			// The name comes from this type, not the runtime type, so each derived record
			// overrides ToString to name itself.
			Builder.Append(typeof(ContentPackageItem).AsName());
			Builder.Append(" { ");
			if (PrintMembers(Builder)) Builder.Append(' ');
			Builder.Append('}');

			return Builder.ToString();
		}
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append(nameof(Type));
			builder.Append(" = ");
			builder.Append(Type);

			builder.Append(", ");
			builder.Append(nameof(Name));
			builder.Append(" = ");
			builder.Append(Name);

			return true;
		}
	}
}
