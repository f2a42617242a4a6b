/*
 * Defines the exceptions raised for failed API calls, each carrying the HTTP status code, along
 * with static Create helpers that build them. The subtypes add either a file size with its maximum
 * or an arbitrary context value that is folded into the message.
 */
using System.Net;

namespace UniversalMigrator.Connectivity.NetDocuments;

public
	static
	class ApiClientExceptions
{
	public static
		ApiClientException
		Create(
			HttpStatusCode StatusCode,
			String Message)
	{
		return new(StatusCode, Message);
	}

	public static
		ApiClientException<T>
		Create<T>(
			HttpStatusCode StatusCode,
			String Message,
			T Context)
	{
		return new(StatusCode, Message, Context);
	}
}

public
	class ApiClientException(
		HttpStatusCode StatusCode,
		String? message) :
		Exception(message)
{
	public
		HttpStatusCode
		StatusCode
	{
		get;
		private set;
	} = StatusCode;
}

public
	class FileTooBigApiClientException(
		HttpStatusCode StatusCode,
		long Value,
		long Max) :
		ApiClientException(StatusCode, GetErrorMessage(Value, Max))
{
	public
		long
		Value
	{
		get;
		private set;
	} = Value;

	public
		long
		Max
	{
		get;
		private set;
	} = Max;

	protected
		static
		string
		GetErrorMessage(
			long Value,
			long Max)
	{
		return $"{NetDocumentsStaticText.FileTooBigException_1} {Value} {NetDocumentsStaticText.FileTooBigException_2} {Max}";
	}
}

public
	class ApiClientException<T>(
		HttpStatusCode StatusCode,
		string? Message,
		T? Context) :
		ApiClientException(StatusCode, CreateMessage(Message, Context))
{
	public
		T?
		Context
	{
		get;
	} = Context;

	/// <summary>
	/// Drops blank parts and joins the rest with spaces. The context part is never blank, so a null
	/// Message with Context 5 gives "Context: 5".
	/// </summary>
	private static string CreateMessage(string? Message, T? Context)
	{
		string?[] components =
		[
			Message ?? "",
			$"Context: {Context}",
		];

		return components.WhereIsNotBlank().JoinSpace();
	}
}
