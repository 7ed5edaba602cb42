// DOTween stand-in (the tween library is an Asset Store package that no registry serves).
namespace DG.Tweening
{
    public enum Ease
    {
        Unset = 0,
        Linear = 1,
    }

    public enum LoopType
    {
        Restart = 0,
        Yoyo = 1,
        Incremental = 2,
    }

    public abstract class Tween
    {
    }

    public sealed class Sequence : Tween
    {
    }
}
