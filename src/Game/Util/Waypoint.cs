namespace Game.Util
{
    public class Waypoint
    {
    }
}
