namespace Effects
{
    /// <summary>
    /// User runs as the account given by name, domain and password; Process runs as the process's
    /// own account.
    /// </summary>
    public enum ImpersonationMode
    {
        User,
        Process,
    }
}
