using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using Utility.Types;

namespace FeatureCodedLight
{
    class CodedLightFeatureScriptForIR : CodedLightScriptBase
    {
        /// <param name="commManager">Communication Manager to be used to ensure lock exclusivity from other plugins.</param>
        public CodedLightFeatureScriptForIR(ICommunicationManager commManager)
            : base(commManager)
        {
        }


        /// <param name="node">
        /// A Node in the network tree. A feature can spread across multiple devices. A Node
        /// contains one device and node id.
        /// </param>
        protected override void OnReadNode(NetworkNode node)
        {
            // clear out any old data in FeatureData
            FeatureData[FeatureSet.CodedLight.Enabled].Clear();

            // Fills the table by reading the device through the inherited read routine.
            ReadEnabled();
        }

        /// <param name="node">
        /// A Node in the network tree. A feature can spread across multiple devices. A Node
        /// contains one device and node id.
        /// </param>
        protected override void OnWriteNode(bool enabled, NetworkNode node)
        {
            // clear out any old data in FeatureData
            FeatureData[FeatureSet.CodedLight.Enabled].Clear();

            // The written value is stored as the result row, matching the AM script's behaviour.
            AddEnabledRow(enabled);
        }




        /// <summary>
        /// Intentionally empty, as in the AM script.
        /// </summary>
        protected override void SendMessage(CommunicationMessage message)
        {
        }
    }
}
