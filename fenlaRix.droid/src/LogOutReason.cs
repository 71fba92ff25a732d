namespace fenlaRix.droid
{
    /// <summary>
    /// Value of the "UserLoggedOutReason" extra; LoginActivity reads 0 as a normal logout and 1 as
    /// a forced one.
    /// </summary>
    public enum LogOutReason
    {
        INVALID_CREDENTIALS = 1
    }
}
