using System;

namespace App
{
    public class LogReceivedEventArgs : EventArgs
    {
    }
}
