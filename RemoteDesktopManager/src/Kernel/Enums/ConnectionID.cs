namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The fixed credential IDs an entry names instead of another entry's ID (the vault search and linked-entry ones are the IDs the terminal code sets).</summary>
    public static class ConnectionID
    {
        public const string None = "5323BB3D-0472-4ABD-AC19-C115EB860709";
        public const string Embedded = "B0C020F8-3A5B-44E2-887C-88A85546751D";
        public const string ParentConnection = "7C6EDF8D-8127-460A-A8B4-36A486E1494E";
        public const string ParentGroup = "BD973F60-28B1-42C1-80AF-8F97C5A11667";
        public const string Personal = "245A4245-48E7-4DF5-9C4C-11861D8E1F81";
        public const string Private = "88E4BE76-4C5B-4694-AA9C-D53B7E0FE0DC";
        public const string PrivateMine = "7ED256BB-7666-42D5-B7B2-C27F9822A03F";
        public const string PrivilegedAccount = "3821A6A8-D4CE-46DD-9CD8-12ECD5A9EBA2";
        public const string PrivilegedAccountMine = "D56D0BA2-6177-4CE5-8A90-C6B035115A74";
    }
}
