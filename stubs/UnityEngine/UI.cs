// Stand-in for UnityEngine.UI: the scripts name this namespace and use nothing from it.
namespace UnityEngine.UI
{
	internal class placeholder { }
}
