// Stands in for the host program's NetworkLayout library: only the members that the plug-in uses.

namespace NetworkLayout
{
    /// <summary>
    /// A node of the network tree, addressing one device by its node id.
    /// </summary>
    public class NetworkNode
    {
        private readonly int nodeId;

        public NetworkNode(int nodeId)
        {
            this.nodeId = nodeId;
        }

        public int NodeId
        {
            get
            {
                return nodeId;
            }
        }
    }
}
