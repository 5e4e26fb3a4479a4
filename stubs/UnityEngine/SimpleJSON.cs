// Stand-in for the SimpleJSON package: the scripts name this namespace and use nothing from it.
namespace SimpleJSON
{
	internal class placeholder { }
}
