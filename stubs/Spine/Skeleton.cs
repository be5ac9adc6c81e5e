// Stand-in for Spine's Skeleton (not the real plug-in): skins are only looks, so setting one changes nothing here.
namespace Spine
{
    public class Skeleton
    {
        public void SetSkin(string skinName)
        {
        }
    }
}
