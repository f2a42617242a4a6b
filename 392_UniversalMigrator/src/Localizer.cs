namespace UniversalMigrator
{
	/// <summary>
	/// Gives the names that the output shows for types, e.g. an agent's name in the log.
	/// </summary>
	public abstract class Localizer
	{
		/// <summary>
		/// The name of the type, or null where this localizer has none.
		/// </summary>
		protected abstract string? TryLocalizeInternal(Type Type);

		internal string? TryLocalize(Type Type) => TryLocalizeInternal(Type);

		/// <summary>
		/// The name of the type; the type's own friendly name where this localizer has none.
		/// </summary>
		public string Localize(Type Type) => TryLocalizeInternal(Type) ?? Type.GetFriendlyName();

		public string LocalizeObjectType(object Value) => Localize(Value.GetType());
	}
}
