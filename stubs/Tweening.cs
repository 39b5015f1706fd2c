// Stand-in for DG.Tweening: the scripts only import the namespace and use none of its members.
// A namespace exists for the compiler only with a type in it, so it holds one empty marker.
namespace DG.Tweening
{
    internal static class NamespaceMarker { }
}
