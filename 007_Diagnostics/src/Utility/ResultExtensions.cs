using System;

namespace QUALARO.Globals.Utility
{
    public static class ResultExtensions
    {
        /// <summary>
        /// Wraps a value into a successful <see cref="Result{T}"/>.
        /// </summary>
        public static Result<T> Wrap<T>(this T value)
        {
            return Result.Wrap(value);
        }

        /// <summary>
        /// Turns an exception into a failed <see cref="Result"/>; the message defaults to the exception's message.
        /// </summary>
        public static Result AsResult(this Exception exception, string message = null)
        {
            return new Result(false, message ?? exception.Message, exception);
        }

        public static Result<T> AsResult<T>(this Exception exception, string message)
        {
            return new Result<T>(default(T), false, message ?? exception.Message, exception);
        }

        public static Result<T> AsResult<T>(this Exception exception, string message, T value)
        {
            return new Result<T>(value, false, message ?? exception.Message, exception);
        }

        public static Result<T> AsResult<T>(this Exception exception, T value)
        {
            return new Result<T>(value, false, exception.Message, exception);
        }

        public static Result<T> AsResult<T>(this Exception exception, int code, string message)
        {
            return new Result<T>(default(T), code, message ?? exception.Message, exception);
        }
    }
}
