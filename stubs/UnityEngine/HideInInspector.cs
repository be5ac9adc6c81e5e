// Stand-in for the engine's HideInInspector attribute (not the real engine): an editor hint; the field is still copied.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
