/*
 * Two-valued result of a send: Sent is zero, Failed is one.
 */
namespace App
{
    public enum SendOutcome
    {
        Sent = 0,
        Failed = 1,
    }
}
