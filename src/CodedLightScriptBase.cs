using System.Data;
using CommLayer;
using CommLayerInterface;
using FeatureGenerics;
using FeatureGenerics.Scripts;
using NetworkLayout;
using Utility;
using Utility.Types;

/// <summary>
/// Owns the single-column Enabled table shared by reads, writes and the data handler.
/// </summary>
abstract class CodedLightScriptBase : FeatureScript
{
    protected abstract void OnReadNode(NetworkNode node);
    protected abstract void OnWriteNode(bool enabled, NetworkNode node);

    /// <param name="commManager">Communication Manager to be used to ensure lock exclusivity from other plugins.</param>
    protected CodedLightScriptBase(ICommunicationManager commManager)
        : base(commManager, null)
    {
        // initialize the tables used for read and write and put it into the feature data array in the base class.
        DataTable codedLightEnabled = new DataTable(FeatureSet.CodedLight.Enabled);
        // The column name and type must match what the data handler reads back, or its bool cast
        // fails.
        codedLightEnabled.Columns.Add(FeatureSet.CodedLight.Enabled, typeof(bool));
        FeatureData.Add(FeatureSet.CodedLight.Enabled, codedLightEnabled);
    }
    internal void QueueReadAction(NetworkNode node)
    {
        // Cleared at queue time as well as when the action runs, so a stale row is not reported
        // before the new one arrives.
        FeatureData[FeatureSet.CodedLight.Enabled].Clear();
        QueueAction(() => this.OnReadNode(node), FeatureSet.CodedLight.Enabled, ReadWriteStatus.Read, node);
    }

    internal void QueueWriteAction(bool enabled, NetworkNode node)
    {
        FeatureData[FeatureSet.CodedLight.Enabled].Clear();
        QueueAction(() => this.OnWriteNode(enabled, node), FeatureSet.CodedLight.Enabled, ReadWriteStatus.Write, node);
    }
    /// <param name="enabled">Input boolean parameter which has to be put in the return communication message</param>
    protected void AddEnabledRow(bool enabled)
    {
        // Adds one row; callers clear the table first so that row 0 is always the current value.
        FeatureData[FeatureSet.CodedLight.Enabled].Rows.Add(enabled);
    }


    protected abstract void SendMessage(CommunicationMessage message);

}
