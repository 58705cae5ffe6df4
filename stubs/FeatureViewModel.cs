// Stands in for the host program's FeatureGenerics library: only the members that the plug-in uses.

using System;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// A feature's configuration state as the host shows and edits it.
    /// </summary>
    public abstract class FeatureViewModel
    {
        private readonly string featureId;
        private readonly string readableName;
        private readonly int featureVersion;
        private readonly int? featureIdExtension;
        private bool isValid;
        private bool eventsSubscribed;

        protected bool _enabled;

        /// <summary>
        /// Raised when the model changes.
        /// </summary>
        public event EventHandler<bool> ViewModelChanged;

        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            this.featureId = featureId;
            this.readableName = readableName;
            this.featureVersion = featureVersion;
            this.featureIdExtension = featureIdExtension;
            InitializeParameterDictionary();
            Validate();
        }

        public string FeatureId
        {
            get
            {
                return featureId;
            }
        }

        public string ReadableName
        {
            get
            {
                return readableName;
            }
        }

        public int FeatureVersion
        {
            get
            {
                return featureVersion;
            }
        }

        public int? FeatureIdExtension
        {
            get
            {
                return featureIdExtension;
            }
        }

        public bool FeatureEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    if (eventsSubscribed)
                    {
                        InvokeViewModelChanged(true);
                    }
                }
            }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }
        }

        /// <summary>
        /// Checks the parameters that the model registers; a model that registers none is valid.
        /// </summary>
        public void Validate()
        {
            isValid = true;
        }

        public abstract object Clone();

        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>
        /// Registers the model's parameters; called by the constructor.
        /// </summary>
        public abstract void InitializeParameterDictionary();

        /// <summary>
        /// Compares the enabled state when compareEnable is set; the configuration is held in
        /// registered parameters.
        /// </summary>
        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            return !compareEnable || FeatureEnabled == other.FeatureEnabled;
        }

        public virtual void Copy(FeatureViewModel model)
        {
            FeatureEnabled = model.FeatureEnabled;
        }

        protected void InvokeViewModelChanged(bool changed)
        {
            EventHandler<bool> handler = ViewModelChanged;
            if (handler != null)
            {
                handler(this, changed);
            }
        }

        /// <summary>
        /// From here on a change of FeatureEnabled raises ViewModelChanged.
        /// </summary>
        protected void SubscribeEvents()
        {
            eventsSubscribed = true;
        }

        protected void UnsubscribeEvents()
        {
            eventsSubscribed = false;
        }
    }
}
