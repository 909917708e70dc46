namespace QUALARO.Globals.Utility
{
    public static class WrapExtensions
    {
        /// <summary>
        /// Wraps a value into a successful <see cref="Result{T}"/>.
        /// </summary>
        public static Result<T> Wrap<T>(this T value)
        {
            return Result.Wrap(value);
        }
    }
}
