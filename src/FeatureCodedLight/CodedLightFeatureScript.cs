using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureCodedLight
{
    class CodedLightFeatureScript : CodedLightScriptBase
    {
        /// <param name="commManager">Communication Manager to be used to ensure lock exclusivity from other plugins.</param>
        internal CodedLightFeatureScript(ICommunicationManager commManager)
            : base(commManager)
        {
        }

        /// <summary>
        /// Leaves the table empty, so a read through this script gives no row and reading row 0
        /// would throw.
        /// </summary>
        protected override void OnReadNode(NetworkNode node)
        {
            // clear out any old data
            FeatureData[FeatureSet.CodedLight.Enabled].Clear();
        }

        /// <summary>
        /// Intentionally empty; this script sends no messages of its own.
        /// </summary>
        protected override void SendMessage(CommunicationMessage message)
        {
        }
        /// <param name="node">
        /// A Node in the network tree. A feature can spread across multiple devices. A Node
        /// contains one device and node id.
        /// </param>
        protected override void OnWriteNode(bool enabled, NetworkNode node)
        {
            // clear out any old data
            FeatureData[FeatureSet.CodedLight.Enabled].Clear();

            // The written value is echoed back as the result row so it can be read as if from the
            // device.
            AddEnabledRow(enabled);
        }
    }
}
