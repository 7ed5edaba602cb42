namespace Game.Core
{
    /// <summary>
    /// A Period timer fires once per period until cancelled; a Loop timer fires a set number of
    /// times.
    /// </summary>
    public enum TimerKind
    {
        Period = 0,
        Loop = 1,
    }
}
