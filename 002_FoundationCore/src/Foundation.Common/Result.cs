namespace Foundation.Common;

/// <summary>
/// The error of a failed operation: a code (an HTTP status or a service's own status code), a message and the exception, if any.
/// </summary>
public record Error(int Code, string Message, Exception Exception)
{
	public static Error Create(int code, string message, Exception exception = null) => new(code, message, exception);
}

/// <summary>
/// The outcome of an operation: success, or failure with an <see cref="Error"/>.
/// </summary>
public class Result
{
	protected Result(bool isSuccess, Error error)
	{
		IsSuccess = isSuccess;
		Error = error;
	}

	public bool IsSuccess { get; }

	public bool IsFailure => !IsSuccess;

	public Error Error { get; }

	public static Result Success() => new(true, null);

	public static Result Failure(Error error) => new(false, error);

	public static Result Failure(int code, string message, Exception exception = null) => Failure(Error.Create(code, message, exception));
}

/// <summary>
/// The outcome of an operation that gives a value on success.
/// </summary>
public class Result<T> : Result
{
	private Result(bool isSuccess, T value, Error error) : base(isSuccess, error)
	{
		Value = value;
	}

	public T Value { get; }

	public static Result<T> Success(T value) => new(true, value, null);

	public static new Result<T> Failure(Error error) => new(false, default, error);

	public static new Result<T> Failure(int code, string message, Exception exception = null) => Failure(Error.Create(code, message, exception));
}
