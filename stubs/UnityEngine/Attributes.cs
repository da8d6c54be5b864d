// Stand-in for UnityEngine's serialization attributes (read by Instantiate and the placeholder rule).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
