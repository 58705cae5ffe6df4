// Stands in for the host program's FeatureGenerics library: only the members that the plug-in uses.

using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using NetworkLayout;
using Utility.Types;

namespace FeatureGenerics.Scripts
{
    /// <summary>
    /// Reads and writes a feature's items on the devices, one action at a time.
    /// </summary>
    public abstract class FeatureScript
    {
        private readonly ICommunicationManager commManager;
        private readonly Dictionary<string, DataTable> featureData = new Dictionary<string, DataTable>();
        private string actionItem;
        private NetworkNode actionNode;

        /// <summary>
        /// Raised with the item's name when an action leaves a row in the item's table.
        /// </summary>
        public event EventHandler<string> FeatureDataReceived;

        protected FeatureScript(ICommunicationManager commManager, object specialParametersObject)
        {
            this.commManager = commManager;
        }

        /// <summary>
        /// The item tables, by item name.
        /// </summary>
        protected Dictionary<string, DataTable> FeatureData
        {
            get
            {
                return featureData;
            }
        }

        public DataTable GetData(string item)
        {
            return featureData[item];
        }

        /// <summary>
        /// Runs the action under the communication manager's lock; a write hands the item's table
        /// to the device of the node.
        /// </summary>
        protected void QueueAction(Action action, string item, ReadWriteStatus status, NetworkNode node)
        {
            lock (commManager)
            {
                actionItem = item;
                actionNode = node;
                action();
                if (status == ReadWriteStatus.Write)
                {
                    commManager.Write(node, item, featureData[item]);
                }
            }

            EventHandler<string> handler = FeatureDataReceived;
            if (featureData[item].Rows.Count > 0 && handler != null)
            {
                handler(this, item);
            }
        }

        /// <summary>
        /// Reads the item of the action in progress from the action's node and adds its rows to
        /// the item's table.
        /// </summary>
        protected void ReadEnabled()
        {
            DataTable deviceTable = commManager.Read(actionNode, actionItem);
            if (deviceTable != null)
            {
                featureData[actionItem].Merge(deviceTable);
            }
        }
    }
}
