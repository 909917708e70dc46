using System;

namespace QUALARO.Globals.Utility
{
    /// <summary>
    /// The outcome of an operation: a code (0 or above is a success, below 0 a failure), a message and the exception that caused a failure.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// A successful result without message.
        /// </summary>
        public static Result SuccessResult { get; } = new Result(true, string.Empty, null);

        public int Code { get; }
        public bool Success => Code >= 0;
        public string Message { get; }
        public Exception Exception { get; }

        public Result(bool success, string message = null, Exception exception = null)
            : this(success ? 0 : -1, message, exception) { }

        public Result(int code, string message = null, Exception exception = null)
        {
            Code = code;
            Message = message ?? string.Empty;
            Exception = exception;
        }

        /// <summary>
        /// Gets the message, followed by the exception if there is one.
        /// </summary>
        public virtual string GetFormattedMessage()
        {
            if (Exception is null)
            {
                return Message;
            }
            return Message + Environment.NewLine + Exception;
        }

        /// <summary>
        /// Throws an exception with the message of this result if it failed.
        /// </summary>
        public void Throw()
        {
            if (!Success)
            {
                throw new InvalidOperationException(Message, Exception);
            }
        }

        public static Result Fail(string errorMessage)
        {
            return new Result(false, errorMessage, null);
        }

        public static Result<T> Fail<T>(string errorMessage, T value = default(T))
        {
            return new Result<T>(value, false, errorMessage, null);
        }

        public static Result Create(int code, string message = null)
        {
            return new Result(code, message, null);
        }

        public static Result<T> Create<T>(int code, T value)
        {
            return new Result<T>(value, code, null, null);
        }

        public static Result<T> Create<T>(int code, string message, T value)
        {
            return new Result<T>(value, code, message, null);
        }

        public static Result<T> Wrap<T>(T value)
        {
            return new Result<T>(value, true, null, null);
        }

        /// <summary>
        /// Runs <paramref name="func"/> and wraps its value, or the exception it throws with <paramref name="errorMessage"/>.
        /// </summary>
        public static Result<T> Wrap<T>(string errorMessage, Func<T> func)
        {
            try
            {
                return Wrap(func());
            }
            catch (Exception e)
            {
                return e.AsResult<T>(errorMessage);
            }
        }

        public static implicit operator bool(Result result)
        {
            return result != null && result.Success;
        }
    }

    /// <summary>
    /// A <see cref="Result"/> that carries a value.
    /// </summary>
    public class Result<T> : Result
    {
        public T Value { get; }

        public Result(T value, bool success, string message = null, Exception exception = null)
            : base(success, message, exception)
        {
            Value = value;
        }

        public Result(T value, int code, string message = null, Exception exception = null)
            : base(code, message, exception)
        {
            Value = value;
        }

        /// <summary>
        /// A successful result with <paramref name="value"/>.
        /// </summary>
        public Result(T value)
            : this(value, true) { }

        /// <summary>
        /// A result with the same code, message and exception, carrying <paramref name="value"/>.
        /// </summary>
        public Result<TNew> ChangeValue<TNew>(TNew value)
        {
            return new Result<TNew>(value, Code, Message, Exception);
        }

        public T ValueOrDefault(T valueIfFailed = default(T))
        {
            if (!Success)
            {
                return valueIfFailed;
            }
            return Value;
        }
    }
}
