namespace Nudes.Bulwark.Text.DataDefinitionLanguage.SqlServer;

/// <summary>
/// Marks the property that is the primary key of the table a record is stored in.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class DdlPrimaryKeyAttribute : Attribute
{
}

/// <summary>
/// The greatest length of the column a property is stored in.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class DdlMaxLengthAttribute(int MaxLength) : Attribute
{
	public int MaxLength { get; } = MaxLength;
}
