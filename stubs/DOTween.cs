// Stand-in for the tweening library's namespace, which MainMenu names and does not call.
namespace DG.Tweening
{
    public static class DOTween { }
}
