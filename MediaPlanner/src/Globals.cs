using System;

namespace Globals
{
	public static class PipeExtensions
	{
		/// <summary>
		/// Passes the value to the function: value.Pipe(f) is f(value), so that a call can follow
		/// a ?. chain.
		/// </summary>
		public static R Pipe<T, R>(this T value, Func<T, R> function)
		{
			return function(value);
		}
	}
}
