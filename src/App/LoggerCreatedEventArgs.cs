using System;

namespace App
{
    public class LoggerCreatedEventArgs : EventArgs
    {
    }
}
