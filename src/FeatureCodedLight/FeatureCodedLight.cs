/*
 * Plugs the coded light feature into the host by handing out its parts: a fixed feature ID, a view
 * model, a data handler that wraps the given view model, and a script chosen by ID. The script ID
 * sets how reads behave: the IR script calls ReadEnabled on read, while the other script only
 * clears its table.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using FeatureGenerics.Scripts;
using FeatureGenerics.Interfaces;

namespace FeatureCodedLight
{
    //Implements IFeaturePlugin Interface for integrating the feature with the BMS
    //This forms the base for the Coded Light feature
    public class FeatureCodedLight: IFeaturePlugin
    {
        #region IFeaturePlugin Members

        public string FeatureId
        {
            get
            {
                return FeatureSet.CodedLight.FeatureId;
            }
        }

        // Plugin the feature script at run-time.
        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // The match is exact and case-sensitive, so any other script ID, including null, gets
            // null.
            if (scriptId == "CODEDLIGHT_AM")
            {
                return new CodedLightFeatureScript(commManager);
            }
            else if (scriptId == "CODEDLIGHT_IR")
            {
                return new CodedLightFeatureScriptForIR(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId, readableName and special parameter arguments are ignored; only the
            // version is passed through.
            return new CodedLightViewModel(FeatureSet.CodedLight.FeatureId, FeatureSet.CodedLight.ShortName, featureVersion);
        }

        /// <summary>
        /// Does nothing, so device properties never change the model.
        /// </summary>
        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {            
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedLightDataHandler(viewModel);
        }
        #endregion /* IFeaturePlugin members */

    }
}
