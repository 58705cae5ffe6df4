// Stands in for the host program's FeatureGenerics library: only the members that the plug-in uses.

using System;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;

namespace FeatureGenerics.DataHandler
{
    /// <summary>
    /// Saves a feature's view model to feature data and loads it back.
    /// </summary>
    public interface IFileDataHandler
    {
        FeatureData GetFeatureData(bool allowSaving);

        FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration);

        bool IsDataValidForSaving();
    }

    /// <summary>
    /// Joins a feature's view model to its script: the host sets Script, ReadNode and WriteNode.
    /// </summary>
    public abstract class FeatureDataHandlerBase
    {
        private readonly FeatureViewModel model;
        private readonly FeatureViewModel tempModel;
        private readonly string featureId;
        private FeatureScript script;
        private NetworkNode readNode;
        private NetworkNode writeNode;

        public event EventHandler<string> ErrorMessage;

        protected FeatureDataHandlerBase(FeatureViewModel viewModel, string featureId)
        {
            model = viewModel;
            tempModel = (FeatureViewModel)viewModel.Clone();
            this.featureId = featureId;
        }

        public FeatureViewModel Model
        {
            get
            {
                return model;
            }
        }

        /// <summary>
        /// Holds what was read from the device.
        /// </summary>
        public FeatureViewModel TempModel
        {
            get
            {
                return tempModel;
            }
        }

        public string FeatureId
        {
            get
            {
                return featureId;
            }
        }

        public FeatureScript Script
        {
            get
            {
                return script;
            }
            set
            {
                if (script != null)
                {
                    script.FeatureDataReceived -= OnFeatureDataReceived;
                }
                script = value;
                if (script != null)
                {
                    script.FeatureDataReceived += OnFeatureDataReceived;
                }
            }
        }

        public NetworkNode ReadNode
        {
            get
            {
                return readNode;
            }
            set
            {
                readNode = value;
            }
        }

        public NetworkNode WriteNode
        {
            get
            {
                return writeNode;
            }
            set
            {
                writeNode = value;
            }
        }

        public abstract void ReadEnabled();

        public abstract void WriteEnabled();

        public abstract void HandleFeatureDataReceived(string featureName);

        protected void InvokeErrorMessage(string message)
        {
            EventHandler<string> handler = ErrorMessage;
            if (handler != null)
            {
                handler(this, message);
            }
        }

        protected void ExecuteReadWriteFunction(Action function, string item)
        {
            function();
        }

        private void OnFeatureDataReceived(object sender, string item)
        {
            HandleFeatureDataReceived(item);
        }
    }
}
