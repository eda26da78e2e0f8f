// Stand-in for Boo's runtime (Boo.Lang), not the real thing: NuGet does not serve it. Only what the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on a string and any value: joined as text.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}
