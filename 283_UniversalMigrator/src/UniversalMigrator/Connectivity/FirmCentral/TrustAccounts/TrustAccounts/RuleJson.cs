using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts
{
	/// <summary>
	/// Rule to be applied to the GET results. This entity applies business criteria to the getAllTrustAccounts call.
	/// </summary>
	[PublicAPI]
	public record RuleJson(): JsonBase
	{
		/// <summary>
		/// The property to apply the rule to when getting results.
		/// </summary>
		public string RuleType { get; init; }

		/// <summary>
		/// The value to apply to the specified rule.
		/// </summary>
		public object Value { get; init; }

		/// <summary>
		/// The user-readable description of the rule to apply.
		/// </summary>
		public string Message { get; init; }

		/// <remarks>
		/// Is virtual because it has to work together with the EqualityContract property, for which there is no way to determine the correct value during consumer code generation.
		/// </remarks>
		public virtual bool Equals(RuleJson? other)
			=> ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(x: RuleType, y: other.RuleType) && EqualityComparer<object>.Default.Equals(x: Value, y: other.Value) && EqualityComparer<string>.Default.Equals(x: Message, y: other.Message);


		/// <summary>
		/// Value is typed as object because the rule's value can be of any type. Equals compares it
		/// with the default comparer, so two rules that carry distinct reference-type values
		/// compare unequal unless that type overrides Equals.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder: Builder).Type.Add(value: RuleType)
			       .Data.Add(value: Value)
			       .Data.Add(value: Message);
	}
}
