using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents operators for expressions and their comparison.
/// </summary>
public abstract record SearchRequestOperator : DisplayRecord
{
    /// <summary>
    /// Runtime type of <see cref="SearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(SearchRequestOperator);

    /// <summary>
    /// Protected so that only the fixed operator records can derive; callers use the shared
    /// instances in SearchRequestOperators.
    /// </summary>
    protected SearchRequestOperator()
    {

    }

    /// <summary>
    /// Initializes a new <see cref="SearchRequestOperator"/> copying the same property values from <paramref name="original"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected SearchRequestOperator(SearchRequestOperator original) : base(original)
    {

    }

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public abstract string GetOperatorString();

	/// <summary>
	/// Printed name is fixed to the base name unless a derived type overrides it, as each operator
	/// below does.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("SearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// Operators carry no state; identity comes only from the concrete type.
		return base.PrintMembers(builder);
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		// All operators with the same concrete type hash alike, since none holds fields.
		return base.GetHashCode();
	}

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(SearchRequestOperator? other)
	{
		// Two operators are equal exactly when their EqualityContract types match, so a new
		// IsSearchRequestOperator equals the shared Is instance.
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is identical to a right expression.
/// </summary>
internal record IsSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="IsSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(IsSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $"IS";

	/// <summary>
	/// Prints as IsSearchRequestOperator {  } plus any base members.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("IsSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base, so all Is instances share it.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Equal to any other Is operator because no field differs.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(IsSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is not identical to a right expression.
/// </summary>
internal record IsNotSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="IsNotSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(IsNotSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $"IS NOT";

	/// <summary>
	/// Prints the type name so IS NOT can be told apart from IS in logs.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("IsNotSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Unequal to the Is operator because EqualityContract differs.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(IsNotSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is less than a right expression.
/// </summary>
internal record LessThanSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="LessThanSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(LessThanSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $"<";

	/// <summary>
	/// Prints its own type name; the output holds no symbol.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("LessThanSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Equality is decided by type alone.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(LessThanSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is less than or identical to a right expression.
/// </summary>
internal record LessThanOrEqualToSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="LessThanOrEqualToSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(LessThanOrEqualToSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $"<=";

	/// <summary>
	/// Prints its own type name.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("LessThanOrEqualToSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Equality is decided by type alone, so it never equals the strict less-than operator.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(LessThanOrEqualToSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is greater than a right expression.
/// </summary>
internal record GreaterThanSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="GreaterThanSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(GreaterThanSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $">";

	/// <summary>
	/// Prints its own type name.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("GreaterThanSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Equality is decided by type alone.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(GreaterThanSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}

/// <summary>
/// Represents a search request operator used also to comparing that a left expression is greater than or identical to to a right expression.
/// </summary>
internal record GreaterThanOrEqualToSearchRequestOperator : SearchRequestOperator
{
    /// <summary>
    /// Runtime type of <see cref="GreaterThanOrEqualToSearchRequestOperator"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(GreaterThanOrEqualToSearchRequestOperator);

    /// <summary>
    /// Gets the string representing the operator, to be used in search filter URL query for comparisons.
    /// </summary>
    /// <returns>
    /// Returns the string representing the operator.
    /// </returns>
    public override string GetOperatorString() => $">=";

	/// <summary>
	/// Prints its own type name.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("GreaterThanOrEqualToSearchRequestOperator");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	/// <summary>
	/// No members beyond the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Hash depends only on the base.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

    /// <summary>
    /// Equality is decided by type alone, so it never equals the strict greater-than operator.
    /// </summary>
    [ExcludeFromCodeCoverage]
	public virtual bool Equals(GreaterThanOrEqualToSearchRequestOperator? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}
