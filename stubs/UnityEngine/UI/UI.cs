// Stand-in for Unity's UnityEngine.UI: the scripts only name it in a `using`, so the namespace is empty.
// It is compiled into the game itself, since an empty namespace does not cross an assembly.
namespace UnityEngine.UI
{
}
