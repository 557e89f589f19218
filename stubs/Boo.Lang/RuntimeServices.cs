// Stand-in for Boo.Lang's runtime, which UnityScript's compiler calls: only the string join that the scripts use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right) => left + right;
	}
}
