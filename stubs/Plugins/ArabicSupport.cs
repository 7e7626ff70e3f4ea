// Stand-in for the ArabicSupport plug-in's namespace, which src/Batsman.cs only names in a using line; C#
// needs a type in a namespace for the line to compile.
namespace ArabicSupport
{
	internal static class NamespaceMarker
	{
	}
}
