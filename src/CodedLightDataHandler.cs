using System;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using System.Data;
using Utility;
using FeatureGenerics;
using FeatureCodedLight;

//Contains logic for converting between FeatureViewModel data and FeatureData.

class CodedLightDataHandler : FeatureDataHandlerBase, IFileDataHandler
{
    /// <summary>
    /// Model is cast on every access, so the view model given to the constructor must be a
    /// CodedLightViewModelData or this throws InvalidCastException.
    /// </summary>
    private CodedLightViewModelData csCodedLightViewModelData
    {
        get
        {
            return (CodedLightViewModelData)Model;
        }
    }

    private CodedLightViewModelData csCodedLightViewModelDataTemp
    {
        get
        {
            return (CodedLightViewModelData)TempModel;
        }
    }

    public CodedLightDataHandler(FeatureViewModel viewModel)
        : base(viewModel, FeatureSet.CodedLight.FeatureId)
    {

    }


    //------------------copy data from View Model to feature data for saving--------------------
    //----------------------------------- For Saving ---------------------------------------
    public FeatureData GetFeatureData(bool allowSaving)
    {
        // The returned FeatureData always carries the id, extension and version, even when it
        // holds no items.
        FeatureData featureData = new FeatureData(FeatureId, Model.FeatureIdExtension, Model.FeatureVersion);
        // An invalid model is reported and yields an empty FeatureData rather than null, so
        // callers must check the item count.
        if (!Model.IsValid)
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, FeatureId);
            InvokeErrorMessage(message);
            return featureData;
        }

        // With saving disabled the result has no Enabled item, and loading that file later makes
        // SetFeatureData report an error and return null.
        if (allowSaving)
        {
            FeatureItemData boolItem;

            // Save the coded light enabled state
            DataTable boolTable = new DataTable(FeatureSet.CodedLight.Enabled);
            boolTable.Columns.Add(FeatureSet.CodedLight.Enabled, typeof(Boolean));
            boolTable.Rows.Add(csCodedLightViewModelData.FeatureEnabled);
            boolItem = new FeatureItemData { ItemName = FeatureSet.CodedLight.Enabled, FeatureData = boolTable };
            featureData.ItemData.Add(boolItem.ItemName, boolItem);
        }
        return featureData;
    }


    //--------------------------------Set Data from FeatureData to ViewModel-------------------------
    //all the values are loaded in CodedLightViewModelData temp data, no values are loaded in main view model data class.
    //And the values are copied in main view model only if allowLoading is true.
    public FeatureViewModel SetFeatureData(FeatureData data, bool allowLoadingEnabled, bool allowLoadingConfiguration)
    {
        // The Enabled item is required even when allowLoadingEnabled is false; without it nothing
        // is loaded and null is returned.
        if (!data.ItemData.ContainsKey(FeatureSet.CodedLight.Enabled))
        {
            string message = string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, FeatureId);
            InvokeErrorMessage(message);
            return null;
        }

        // Work on a clone so the live model stays untouched; the caller decides whether to copy
        // the result in.
        CodedLightViewModelData codedLightViewModelData = (CodedLightViewModelData)csCodedLightViewModelData.Clone();
        if (true == allowLoadingEnabled)
        {
            FeatureItemData boolItem;

            // Set the  coded light enabled state
            boolItem = data.ItemData[FeatureSet.CodedLight.Enabled];
            // Assumes the table has at least one row and a bool in the Enabled column; an empty
            // table throws here.
            codedLightViewModelData.FeatureEnabled = (Boolean)boolItem.FeatureData.Rows[0][FeatureSet.CodedLight.Enabled];
        }
        // Validate runs whether or not the value was loaded, so the returned clone always has a
        // fresh validity state.
        codedLightViewModelData.Validate();

        return codedLightViewModelData;
    }

    public bool IsDataValidForSaving()
    {
        return Model.IsValid;
    }

    public override void ReadEnabled()
    {
        // Script must be a CodedLightScriptBase; GetScript only creates those two kinds.
        ExecuteReadWriteFunction(() => ((CodedLightScriptBase)Script).QueueReadAction(ReadNode), FeatureSet.CodedLight.Enabled);
    }

    public override void WriteEnabled()
    {
        // The value is captured when queued, so later edits to the model do not change what is
        // written.
        ExecuteReadWriteFunction(() => ((CodedLightScriptBase)Script).QueueWriteAction(csCodedLightViewModelData.FeatureEnabled, WriteNode), FeatureSet.CodedLight.Enabled);
    }

    //on the device feature has changed
    public override void HandleFeatureDataReceived(string featureName)
    {
        DataTable data = Script.GetData(featureName);
        switch (featureName)
        {
            case FeatureSet.CodedLight.Enabled:
                // Device values go into the temp model, not the live one; a missing row throws
                // here.
                csCodedLightViewModelDataTemp.FeatureEnabled = (Boolean)data.Rows[0][FeatureSet.CodedLight.Enabled];
                break;
        }
    }
}
