/*
 * Event data with no members of its own beyond those of EventArgs.
 */
using System;

namespace ConfigTables
{
    public class RepositoryCreatedEventArgs : EventArgs
    {
    }
}
