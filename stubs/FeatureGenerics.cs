// Stands in for the host program's FeatureGenerics library: only the members that the plug-in uses.

using System.Collections.Generic;
using System.Data;
using CommLayer;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using DeviceLayerInterface;
using NetworkLayout;
using Utility;

namespace FeatureGenerics
{
    /// <summary>
    /// A feature's saved data: one table for each item, by item name.
    /// </summary>
    public class FeatureData
    {
        private readonly string featureId;
        private readonly int? featureIdExtension;
        private readonly int featureVersion;
        private readonly Dictionary<string, FeatureItemData> itemData = new Dictionary<string, FeatureItemData>();

        public FeatureData(string featureId, int? featureIdExtension, int featureVersion)
        {
            this.featureId = featureId;
            this.featureIdExtension = featureIdExtension;
            this.featureVersion = featureVersion;
        }

        public string FeatureId
        {
            get
            {
                return featureId;
            }
        }

        public int? FeatureIdExtension
        {
            get
            {
                return featureIdExtension;
            }
        }

        public int FeatureVersion
        {
            get
            {
                return featureVersion;
            }
        }

        public Dictionary<string, FeatureItemData> ItemData
        {
            get
            {
                return itemData;
            }
        }
    }

    public class FeatureItemData
    {
        private string itemName;
        private DataTable featureData;

        public string ItemName
        {
            get
            {
                return itemName;
            }
            set
            {
                itemName = value;
            }
        }

        public DataTable FeatureData
        {
            get
            {
                return featureData;
            }
            set
            {
                featureData = value;
            }
        }
    }

    public static class FeatureGenericStrings
    {
        public const string DataHandler_Error_FeatureDataIsInvalid = "The data of feature {0} is invalid and is not saved.";
        public const string DataHandler_Error_WhileLoadingFeatureValues = "The values of feature {0} could not be loaded.";
    }
}

namespace FeatureGenerics.Interfaces
{
    /// <summary>
    /// What the host asks of a feature plug-in.
    /// </summary>
    public interface IFeaturePlugin
    {
        string FeatureId
        {
            get;
        }

        FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null);

        FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null);

        void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null);

        FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null);
    }

    public interface IFeatures
    {
    }
}
