/*
 * Wraps the coded light data model with event subscriptions that are set up at construction and
 * suspended around each Copy.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCodedLight
{
    public sealed class CodedLightViewModel : CodedLightViewModelData
    {
        public CodedLightViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }
        public override void Copy(FeatureViewModel model)
        {
            // Subscriptions stay off while state is copied and come back only after the change
            // notification.
            UnsubscribeEvents();
            base.Copy(model);
            InvokeViewModelChanged(true);
            SubscribeEvents();
        }
    }
}
