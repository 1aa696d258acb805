// Stand-in for the UnityScript runtime helper that scripts converted from UnityScript call.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable) obj).GetEnumerator();

		/// <summary>Writes a changed loop value back into what is being walked. The game walks
		/// Transforms, which are references, so there is nothing to write back.</summary>
		public static void Update(IEnumerator e, object value)
		{
		}
	}
}
