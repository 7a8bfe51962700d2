namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Eleven login results, alphabetical, so ApplicationPasswordExpired is zero and Success four;
    /// a default field reads ApplicationPasswordExpired.
    /// </summary>
    public enum RDMOLoginResult
    {
        ApplicationPasswordExpired,
        ErrorInvalidCredential,
        NotFound,
        NotOpened,
        Success,
        TryGenerateKeyPair,
        UserCanceled,
        UserDisabled,
        UserLocked,
        UserNotApproved,
        UserNotFound
    }
}
