// Stand-in for the engine's SerializeField attribute (not the real engine): a field Instantiate copies although it is not public.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
