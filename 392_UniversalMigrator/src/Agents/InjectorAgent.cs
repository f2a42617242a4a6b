/*
 * Base classes for agents that work on Frame<TPacket> rows and fill FrameError and FrameResult
 * records from exceptions and returned objects. A result object yields an id, a reference code, a
 * view URL and JSON content, each step overridable, and new content is merged into what the result
 * already holds. Subclasses pick frames through the abstract filter and may change the grouping
 * and ordering.
 */
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

using Autofac;

using UniversalMigrator.Storage;


namespace UniversalMigrator.Agents;

public abstract class InjectorAgent<TOptions, TArgs>
	: AgentBase<TOptions, TArgs>
	where TOptions : class
	where TArgs : class
{
	/// <summary>
	/// Because these are required and init-only, each agent must be given both in its object
	/// initializer; only derived agents can read them.
	/// </summary>
	public required Func<MigrationDbContext> ContextFactory { protected get; init; }
	public required StorageAccess StorageAccess { protected get; init; }
}

public abstract class InjectorAgent<TPacket, TOptions, TArgs>
	: InjectorAgent<TOptions, TArgs>
	where TPacket : Packet, new()
	where TOptions : class
	where TArgs : class
{
	/// <summary>
	/// The Try variants skip a null argument and leave the record untouched.
	/// </summary>
	protected void TrySetErrorValues(FrameError Target, Exception? ex)
	{
		if (ex != null)
			SetErrorValues(Target, ex);
	}
	protected void SetErrorValues(FrameError Result, Exception ex)
	{
		Result.Agent = AgentTypeName;

		Result.Set(ex);
	}

	protected void TrySetResultValues(FrameResult Result, object? ret)
	{
		if (ret != null)
			SetResultValues(Result, ret);
	}
	protected void SetResultValues(FrameResult Result, object ret)
	{
		Result.Agent = AgentTypeName;

		Result.Id = this.GetResultId(ret);
		Result.ReferenceCode = this.GetResultReferenceCode(ret);
		Result.View_Url = this.GetResultViewUrl(ret);

		var content = this.GetResultContent(ret);

		if (content != null)
		{
			// The new content becomes the first array element and whatever Content already held is
			// appended after it, e.g. existing [{"a":1}] and new {"b":2} give [{"b":2},{"a":1}].
			var array = new JsonArray { content };
			var source = Result.Content;

			if (source.IsNotBlank())
			{
				try
				{
					var sn = JsonNode.Parse(source);
					switch (sn)
					{
						case JsonArray ja:
							foreach (var sn2 in ja)
								array.Add(sn2?.DeepClone());
							break;
						case JsonValue jv:
							// JSON null values are dropped, as is a stored literal null, which
							// parses to no node and matches no case.
							if (jv.GetValueKind() != JsonValueKind.Null)
								array.Add(jv.DeepClone());
							break;
						case JsonObject jo:
							array.Add(jo.DeepClone());
							break;
					}
				}
				catch
				{
					// Content that is not valid JSON is kept as a plain string element.
					array.Add(source);
				}
			}
			Result.Content = array.ToString();
		}
	}

	/// <summary>
	/// This default version supports id's that are long, string or Guid.
	/// Any other type must override this method.
	/// </summary>
	/// <param name="Result"></param>
	/// <returns></returns>
	protected virtual string GetResultId(object Result)
	{
		// Cases are tested top to bottom; an unmatched type throws, and a blank id throws too, so
		// every returned id is non-blank.
		var retValue = "";

		switch (Result)
		{
			case IHasId<long> s:
				retValue = s.Id.ToString();
				break;
			case IHasId<string> s:
				retValue = s.Id ?? "";
				break;
			case IHasId<Guid> s:
				retValue = s.Id.ToString();
				break;
			case string s:
				retValue = s;
				break;
			case long l:
				retValue = l.ToString();
				break;
			default:
				throw new NotImplementedException("The specified result type (" + Result.GetType().GetFriendlyName() + ") was not handled");
		}

		if (retValue.IsBlank())
			throw new InvalidOperationException("A result was returned but the Result_Id is blank.  This indicates an error that should be investigated.");

		return retValue;
	}

	/// <summary>
	/// This default version casts result to an IReferenceCode .
	/// Any other type must override this method.
	/// </summary>
	/// <param name="Result"></param>
	/// <returns></returns>
	protected virtual string GetResultReferenceCode(object Result)
	{
		var retValue = "";

		switch (Result)
		{
			case IReferenceCode s:
				retValue = s.ReferenceCode;
				break;
			default:
				// Without IReferenceCode the id doubles as the reference code, so the same
				// exceptions apply.
				retValue = this.GetResultId(Result);
				break;
		}

		return retValue;
	}

	protected virtual string GetResultViewUrl(object Result)
	{
		return "";
	}

	protected string GetResultContentString(object Result)
	{
		return this.GetResultContent(Result)?.ToString().Coalesce();
	}

	protected JsonNode? GetResultContent(object Result)
	{
		var data = this.GetResultContentObject(Result);
		JsonNode? retValue = null;

		try
		{
			retValue = this.SerializeToNode(data);
		}
		catch (Exception ex)
		{
			// If serialization fails, the content becomes the exception message as a JSON value
			// instead of failing the whole result.
			retValue = this.SerializeToNode(ex.Message);
		}

		return retValue;
	}

	protected virtual object GetResultContentObject(object Result)
	{
		var retValue = Result;
		// Tuples are turned into a list of their elements before serialization.
		if (Result is ITuple scTuple)
		{
			retValue = scTuple.AsEnumerable().ToList();
		}

		return retValue;
	}

	/// <summary>
	/// Each injector decides which frames it handles; grouping and ordering below have defaults.
	/// </summary>
	protected abstract IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet);

	protected virtual IEnumerable<Expression<Func<Frame<TPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		/*
		* We group by parent so that only entities that are children of a parent
		* object are processed with the parent object.
		*/
		yield return ActionPlanBuilderGrouping.GroupByParent<TPacket>();
	}

	protected virtual IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyOrder(IQueryable<Frame<TPacket>> Input)
	{
		return ActionPlanBuilderOrdering.Default(Input);
	}

}
