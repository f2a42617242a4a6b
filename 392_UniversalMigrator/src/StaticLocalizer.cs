namespace UniversalMigrator
{
	/// <summary>
	/// Names types from a fixed table that a derived class gives, then asks the fallback localizers
	/// in turn.
	/// </summary>
	public abstract class StaticLocalizer : Localizer
	{
		private readonly Lazy<IDictionary<Type, string>> FriendlyTypeNames;

		private readonly ImmutableArray<Localizer> Fallbacks;

		protected StaticLocalizer(params Localizer[] Fallbacks)
		{
			this.Fallbacks = [.. Fallbacks];
			FriendlyTypeNames = new(CreateFriendlyTypeNames);
		}

		/// <summary>
		/// The names of the types that this localizer knows, built once on first use.
		/// </summary>
		protected abstract IDictionary<Type, string> CreateFriendlyTypeNames();

		protected override string? TryLocalizeInternal(Type Type)
		{
			if (FriendlyTypeNames.Value.TryGetValue(Type, out var Name))
			{
				return Name;
			}

			foreach (var Fallback in Fallbacks)
			{
				if (Fallback.TryLocalize(Type) is { } Result)
				{
					return Result;
				}
			}

			return null;
		}
	}
}
