// Stand-in for Spine's [SpineAnimation] (not the real plug-in): marks a field as an animation name; the editor used it, nothing reads it here.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimationAttribute : Attribute
    {
    }
}
