// Stand-in for UnityEngine's Animator and RuntimeAnimatorController: plain, nothing animates.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer) { }
    }

    public class RuntimeAnimatorController : Object { }
}
