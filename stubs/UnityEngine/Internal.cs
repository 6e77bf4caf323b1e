// Stand-in for UnityEngine.Internal: one type, so that the scripts' `using` resolves.
namespace UnityEngine.Internal
{
	public class DefaultValueAttribute : System.Attribute { public DefaultValueAttribute(string value) { } }
}
