// Stand-in for Spine's Skeleton (not the real plug-in): keeps the name of the skin set on it.
namespace Spine
{
    public class Skeleton
    {
        public string SkinName;

        public void SetSkin(string skinName)
        {
            SkinName = skinName;
        }
    }
}
