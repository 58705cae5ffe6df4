/*
 * Checks the coded-light plug-in through IFeaturePlugin only: script choice by id, the default
 * view model, clone comparison, copying, saving and loading, and writing and reading the enabled
 * state. CreateHandler wires each handler as the host does, with the script, node 7 for reading
 * and writing, and an error collector. Handlers in one test share the device field, so a value one
 * handler writes can be read by another.
 */
using System.Collections.Generic;
using CommLayer;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using Xunit;

namespace FeatureCodedLight.Tests
{
    /// <summary>
    /// Runs the plug-in's jobs through IFeaturePlugin, joined to the stand-in host as the host joins it.
    /// </summary>
    public class FeatureCodedLightTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the plug-in, the device and the error list
        /// start fresh every time.
        /// </summary>
        private readonly IFeaturePlugin plugin = new FeatureCodedLight();
        private readonly CommunicationManager device = new CommunicationManager();
        /// <summary>
        /// This list collects the ErrorMessage text of every handler a test creates, so
        /// Assert.Empty(errors) covers all of them at once.
        /// </summary>
        private readonly List<string> errors = new List<string>();

        private FeatureDataHandlerBase CreateHandler(string scriptId, bool enabled)
        {
            // The enabled flag is set before GetDataHandler, so the handler's model starts with
            // it.
            FeatureViewModel viewModel = plugin.GetViewModel(1);
            viewModel.FeatureEnabled = enabled;
            FeatureDataHandlerBase handler = plugin.GetDataHandler(viewModel);
            handler.ErrorMessage += (sender, message) => errors.Add(message);
            handler.Script = plugin.GetScript(scriptId, device);
            handler.ReadNode = new NetworkNode(7);
            handler.WriteNode = new NetworkNode(7);
            return handler;
        }

        [Fact]
        public void GetScriptGivesTheScriptOfEachIdAndNullForAnother()
        {
            Assert.IsType<CodedLightFeatureScript>(plugin.GetScript("CODEDLIGHT_AM", device));
            Assert.IsType<CodedLightFeatureScriptForIR>(plugin.GetScript("CODEDLIGHT_IR", device));
            // A lowercase id gives null, so the script ids are matched case-sensitively.
            Assert.Null(plugin.GetScript("codedlight_am", device));
        }

        [Fact]
        public void GetViewModelGivesCodedLightOff()
        {
            // Version 2 with another id and name still gives the coded-light id and short name,
            // with the feature off.
            FeatureViewModel viewModel = plugin.GetViewModel(2, "OTHER", "Other");

            Assert.Equal(FeatureSet.CodedLight.FeatureId, viewModel.FeatureId);
            Assert.Equal(FeatureSet.CodedLight.ShortName, viewModel.ReadableName);
            Assert.False(viewModel.FeatureEnabled);
        }

        [Fact]
        public void CloneEqualsFromDeviceUntilEnabledDiffers()
        {
            FeatureViewModel viewModel = plugin.GetViewModel(1);
            FeatureViewModel clone = (FeatureViewModel)viewModel.Clone();
            // Both compare flags are set, so this checks equality of the enabled state and of the
            // configuration.
            Assert.True(viewModel.EqualsViewModelFromDevice(clone, true, true));

            clone.FeatureEnabled = true;
            Assert.False(viewModel.EqualsViewModelFromDevice(clone, true, true));
        }

        [Fact]
        public void CopyTakesTheOtherStateAndRaisesTheChangeEvent()
        {
            FeatureViewModel viewModel = plugin.GetViewModel(1);
            FeatureViewModel other = plugin.GetViewModel(1);
            other.FeatureEnabled = true;
            int changes = 0;
            viewModel.ViewModelChanged += (sender, changed) => changes++;

            viewModel.Copy(other);

            Assert.True(viewModel.FeatureEnabled);
            // This asserts at least one change event, not an exact count.
            Assert.NotEqual(0, changes);
        }

        [Fact]
        public void SavedStateLoadsBack()
        {
            FeatureData data = ((IFileDataHandler)CreateHandler("CODEDLIGHT_AM", true)).GetFeatureData(true);

            // The loading handler's model is off, so true here can only come from the saved data.
            FeatureViewModel loaded = ((IFileDataHandler)CreateHandler("CODEDLIGHT_AM", false)).SetFeatureData(data, true, true);

            Assert.True(loaded.FeatureEnabled);
            Assert.Empty(errors);
        }

        [Fact]
        public void LoadingTakesNoStateThatIsNotAllowedOrNotSaved()
        {
            IFileDataHandler saving = (IFileDataHandler)CreateHandler("CODEDLIGHT_AM", true);
            IFileDataHandler loading = (IFileDataHandler)CreateHandler("CODEDLIGHT_AM", false);

            // With allowLoadingEnabled false, the saved true is not taken: the model stays off,
            // and this raises no error.
            Assert.False(loading.SetFeatureData(saving.GetFeatureData(true), false, true).FeatureEnabled);
            Assert.Empty(errors);

            // Saving with allowSaving false leaves ItemData empty. Loading such data returns null
            // and reports exactly one error.
            FeatureData unsaved = saving.GetFeatureData(false);
            Assert.Empty(unsaved.ItemData);
            Assert.Null(loading.SetFeatureData(unsaved, true, true));
            Assert.Single(errors);
        }

        [Fact]
        public void WriteEnabledBringsTheStateIntoTempModel()
        {
            FeatureDataHandlerBase handler = CreateHandler("CODEDLIGHT_AM", true);

            handler.WriteEnabled();

            Assert.True(handler.TempModel.FeatureEnabled);
        }

        [Fact]
        public void ReadEnabledReadsTheDeviceThroughTheIRScriptOnly()
        {
            // A first handler writes true through the IR script to node 7 of the shared device.
            // The handlers below start off and read that stored value.
            CreateHandler("CODEDLIGHT_IR", true).WriteEnabled();

            FeatureDataHandlerBase irHandler = CreateHandler("CODEDLIGHT_IR", false);
            irHandler.ReadEnabled();
            Assert.True(irHandler.TempModel.FeatureEnabled);

            FeatureDataHandlerBase amHandler = CreateHandler("CODEDLIGHT_AM", false);
            // The device still holds true, yet the AM script leaves the item table empty and
            // TempModel off, with no error.
            amHandler.ReadEnabled();
            Assert.Empty(amHandler.Script.GetData(FeatureSet.CodedLight.Enabled).Rows);
            Assert.False(amHandler.TempModel.FeatureEnabled);
            Assert.Empty(errors);
        }
    }
}
