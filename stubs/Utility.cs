// Stands in for the host program's Utility library: only the members that the plug-in uses.

namespace Utility
{
    /// <summary>
    /// Names of the features and of their items, shared by plug-ins and host.
    /// </summary>
    public static class FeatureSet
    {
        public static class CodedLight
        {
            public const string FeatureId = "CODEDLIGHT";
            public const string ShortName = "Coded Light";
            public const string Enabled = "CodedLightEnabled";
        }
    }

    /// <summary>
    /// The user's privileges, handed to the plug-in's data handler.
    /// </summary>
    public class PrivilegesData
    {
    }
}

namespace Utility.Types
{
    public enum ReadWriteStatus
    {
        Read,
        Write
    }
}
