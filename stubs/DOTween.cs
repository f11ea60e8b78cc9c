// Stand-in for the DG.Tweening library: the scripts only import its namespace.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
