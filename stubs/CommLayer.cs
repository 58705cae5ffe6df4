// Stands in for the host program's CommLayer, CommLayerInterface and DeviceLayerInterface
// libraries: only the members that the plug-in uses.

using System;
using System.Collections.Generic;
using System.Data;
using NetworkLayout;

namespace CommLayer
{
    /// <summary>
    /// The host's link to the devices, shared by all plug-ins; scripts lock on it for exclusive use.
    /// </summary>
    public interface ICommunicationManager
    {
        /// <summary>Writes the item's table to the device of the node.</summary>
        void Write(NetworkNode node, string item, DataTable table);

        /// <summary>Reads the item's table from the device of the node; null where it has none.</summary>
        DataTable Read(NetworkNode node, string item);
    }

    /// <summary>
    /// The device side: per node id and item it keeps the table last written.
    /// </summary>
    public class CommunicationManager : ICommunicationManager
    {
        private readonly Dictionary<Tuple<int, string>, DataTable> deviceData = new Dictionary<Tuple<int, string>, DataTable>();

        public void Write(NetworkNode node, string item, DataTable table)
        {
            deviceData[Tuple.Create(node.NodeId, item)] = table.Copy();
        }

        public DataTable Read(NetworkNode node, string item)
        {
            DataTable table;
            if (deviceData.TryGetValue(Tuple.Create(node.NodeId, item), out table))
            {
                return table.Copy();
            }
            return null;
        }
    }
}

namespace CommLayerInterface
{
    public class CommunicationMessage
    {
    }
}

namespace DeviceLayerInterface
{
    public interface IDeviceProperties
    {
    }
}
