namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Whether the user holds a right, and which right was asked for when not.</summary>
    public class SecurityRightResult
    {
        public SecurityRightResult(bool result, string right = null, string target = null)
        {
            Result = result;
            Right = right;
            Target = target;
        }

        public bool Result { get; }

        /// <summary>The right that was checked (Add, Edit, …).</summary>
        public string Right { get; }

        /// <summary>What the right was checked on (a group path or an entry name).</summary>
        public string Target { get; }
    }
}
