using System;
using System.Data;
using CommLayer;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedLight.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in, joins it to the stand-in devices and runs its jobs.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly two arguments are needed, the script id and the enabled flag; any other
            // count prints usage and exits with 1.
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: dotnet run --project example -- <script id> <true|false>");
                return 1;
            }

            IFeaturePlugin plugin = new FeatureCodedLight();
            Console.WriteLine("Feature id: " + plugin.FeatureId);

            // A new CommunicationManager holds no tables, so every run starts with an empty
            // device.
            FeatureScript script = plugin.GetScript(args[0], new CommunicationManager());
            if (script == null)
            {
                Console.WriteLine("No script serves the id " + args[0] + ".");
                return 1;
            }

            FeatureViewModel viewModel = plugin.GetViewModel(1);
            // bool.Parse accepts only "true" or "false", in any letter case, and throws
            // FormatException otherwise. It runs after the script check, so an unknown id is
            // reported first.
            viewModel.FeatureEnabled = bool.Parse(args[1]);
            FeatureDataHandlerBase handler = plugin.GetDataHandler(viewModel);
            handler.ErrorMessage += (sender, message) => Console.WriteLine("Error: " + message);
            NetworkNode node = new NetworkNode(1);
            // Script must be set before WriteEnabled and ReadEnabled, because the handler hears
            // the script's FeatureDataReceived only through this setter.
            handler.Script = script;
            // One node serves both reading and writing, so the read sees the table the write left
            // for node 1.
            handler.ReadNode = node;
            handler.WriteNode = node;

            handler.WriteEnabled();
            Console.WriteLine("Written; TempModel enabled: " + handler.TempModel.FeatureEnabled);

            handler.ReadEnabled();
            DataTable read = script.GetData(FeatureSet.CodedLight.Enabled);
            // The table can be empty, for example when the device gave nothing for the item, so
            // row 0 is read only when it exists.
            if (read.Rows.Count > 0)
            {
                Console.WriteLine("Read enabled: " + read.Rows[0][FeatureSet.CodedLight.Enabled]);
            }
            else
            {
                Console.WriteLine("Read: the device gave no value");
            }

            // This cast throws InvalidCastException if the handler does not implement
            // IFileDataHandler.
            IFileDataHandler fileHandler = (IFileDataHandler)handler;
            FeatureData saved = fileHandler.GetFeatureData(true);
            // Indexing a missing item throws KeyNotFoundException; with allowSaving true, the
            // saved data is expected to hold the Enabled table.
            DataTable savedTable = saved.ItemData[FeatureSet.CodedLight.Enabled].FeatureData;
            Console.WriteLine("Saved enabled: " + savedTable.Rows[0][FeatureSet.CodedLight.Enabled]);
            FeatureViewModel loaded = fileHandler.SetFeatureData(saved, true, true);
            Console.WriteLine("Loaded enabled: " + loaded.FeatureEnabled);
            return 0;
        }
    }
}
