// Stand-in for Boo.Lang.Runtime (the UnityScript runtime): only the string concatenation the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lLeft, string lRight)
		{
			return lLeft + lRight;
		}
	}
}
