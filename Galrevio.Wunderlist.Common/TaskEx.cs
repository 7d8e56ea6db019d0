/*
 * Shims that forward to Task.CompletedTask and Task.FromResult.
 */
using System.Threading.Tasks;

namespace Galrevio.Wunderlist.Common
{
	public static class TaskEx
	{
		public static Task Completed
		{
			get { return Task.CompletedTask; }
		}

		public static Task<T> FromResult<T>(T result)
		{
			return Task.FromResult(result);
		}
	}
}
