/*
 * Holds the coded light feature's view model state, which starts disabled. Clone uses a private
 * copy constructor that builds a new instance from the source's identity fields and then copies
 * its state. Device comparison accepts only other instances of this type.
 */
using System.Xml.Serialization;
using FeatureGenerics;
using FeatureGenerics.ViewModel;

namespace FeatureCodedLight
{
    //Data model and related methods for hosting configuration state in view models
    public class CodedLightViewModelData : FeatureViewModel
    {
        public CodedLightViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // New models start with the feature disabled.
            _enabled = false;
            
        }

        private CodedLightViewModelData(CodedLightViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            Copy(model);
        }

        public override object Clone()
        {
            return new CodedLightViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            CodedLightViewModelData codedlightmodel = other as CodedLightViewModelData;
            // A null or differently typed model is never equal, so the comparison returns false.
            if (codedlightmodel == null)
            {
                return false;
            }
            return EqualsWithParams(codedlightmodel, compareEnable, compareConfiguration);
        }
        public override void Copy(FeatureViewModel model)
        {
            // Copying over all the properties
            base.Copy(model);
            // Every copy raises a change notification, including the one made while cloning.
            InvokeViewModelChanged(true);
        }
        
        
        public override void InitializeParameterDictionary()
        {
            
        }
    }
}
