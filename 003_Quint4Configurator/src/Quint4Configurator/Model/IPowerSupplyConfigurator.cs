/*
 * Contract for working with one power supply: NFC read and write, observable message, traffic
 * light, progress and project-loaded state, typed per-parameter access, and XML serialization with
 * a checksum.
 */
using System;

namespace Quint4Configurator.Model
{
    public interface IPowerSupplyConfigurator
    {
        IUserTracker Tracker { get; }

        //Device
        NfcDataEntry[] ActualData { get; }

        /// <summary>
        /// Read-only through this interface, so only Deserialize changes it here.
        /// </summary>
        string PartNumber { get; }

        string KMAT_OrderString { get; set; }

        void ReadNfc();

        void ReadPasswordNfc();

        void WriteNfc(bool withoutTagDetection = false);

        event EventHandler NfcTagDetected;


        string Message { get; }

        event EventHandler MessageChanged;

        //Storage
        bool IsProjectLoaded { get; }

        event EventHandler IsProjectLoadedChanged;

        TrafficLight TrafficLight { get; }

        event EventHandler TrafficLightChanged;


        // Progress bar
        int Progress { get; }

        event EventHandler ProgressChanged;


        /// <summary>
        /// In PowerSupplyConfigurator these getters return scaled values when the entry's Scaling
        /// is non-zero, and the S variants treat the raw value as signed 16-bit.
        /// </summary>
        int GetIntValue(Parameters parameter);
        short GetSIntValue(Parameters parameter);
        double GetMinValue(Parameters parameter);
        
        /// <summary>
        /// The Min and Max setters take raw units, while SetIntValue and SetDoubleValue take scaled
        /// ones.
        /// </summary>
        void SetMinValue(Parameters parameter, int value);

        double GetMaxValue(Parameters parameter);

        void SetMaxValue(Parameters parameter, int value);

        void SetIntValue(Parameters parameter, int value);

        bool GetBoolValue(Parameters parameter);

        void SetBoolValue(Parameters parameter, bool value);

        double GetDoubleValue(Parameters parameter);
        double GetSDoubleValue(Parameters parameter);


        void SetDoubleValue(Parameters parameter, double value);

        NfcDataEntry GetParameter(Parameters parameter);

        byte[] InternalBufferForDebugging { get; }

        /// <summary>
        /// In PowerSupplyConfigurator, only values named in the input are overwritten.
        /// </summary>
        void Deserialize(string serializedData);

        string Serialize();

        string CalculateDataHash();
    }
}
