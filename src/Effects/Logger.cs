namespace Effects
{
    public class Logger
    {
    }
}
