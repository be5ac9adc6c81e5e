// Stand-in for DOTween's Ease (not the real plug-in): the curves the game names, and the default.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InOutQuad,
        OutQuad
    }
}
