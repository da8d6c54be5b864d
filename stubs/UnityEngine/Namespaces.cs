// Stand-in for UnityEngine.Events and UnityEngine.UI: the game imports these namespaces but uses nothing in them.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    internal static class NamespaceMarker { }
}
