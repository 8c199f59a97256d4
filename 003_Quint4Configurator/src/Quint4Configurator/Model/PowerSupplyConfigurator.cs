/*
 * Lets callers read and edit the power supply's parameter table by Parameters member, while the
 * data, NFC transfers and status live in an IPowerSupplyCommunication. The constructor subscribes
 * to its events and mirrors them into Message, TrafficLight and Progress, re-raising events with
 * this instance as sender. Every value accessor goes through GetParameter, which indexes
 * communication.Data by the enum's integer value, and converts between raw integers and scaled
 * values with the entry's Scaling, 0 meaning unscaled. Serialize turns the part number and raw
 * values into XML, Deserialize writes such XML back into the loaded table, and CalculateDataHash
 * checksums the Serialize output.
 */
using System;
using System.Linq;
using Quint4Configurator.Tools;
using Quint4Configurator.Constants;
using System.Xml.Linq;

namespace Quint4Configurator.Model
{
    public class PowerSupplyConfigurator : IPowerSupplyConfigurator
    {
        /// <summary>
        /// Entries whose Name equals this exact, case-sensitive string are left out of Serialize,
        /// and therefore out of CalculateDataHash.
        /// </summary>
        private const string ChecksumParameterName = "Checksum";
        /// <summary>
        /// Inclusive bounds of the device address range Serialize skips: addresses 108 through 114
        /// are not written, while 107 and 115 are.
        /// </summary>
        private const int MIN_ADDRESS_NON_SERIALIZABLE = 108;
        private const int MAX_ADDRESS_NON_SERIALIZABLE = 114;

        /// <summary>
        /// Source of all parameter data and events; it is only assigned in the constructor.
        /// </summary>
        private IPowerSupplyCommunication communication;
        private TrafficLight trafficLight;
        private bool isProjectLoaded;

        /// <summary>
        /// Chains to the two-argument constructor with no tracker, so Tracker stays null.
        /// </summary>
        public PowerSupplyConfigurator (IPowerSupplyCommunication communication) : this (communication, null)
        {

        }

        /// <summary>
        /// Starts empty so Message does not return null before the first status update.
        /// </summary>
        private string message = "";


        /// <summary>
        /// A null communication throws NullReferenceException at the first event subscription.
        /// Nothing in this class unsubscribes, so the communication object's event lists keep this
        /// instance reachable for as long as that object lives.
        /// </summary>
        public PowerSupplyConfigurator (IPowerSupplyCommunication communication, IUserTracker tracker)
        {
            Tracker = tracker;
            this.communication = communication;
            communication.NfcTagDetected += communication_NfcTagDetected;
            communication.ProgressChanged += communication_ProgressChanged;
            communication.StatusChanged += communication_StatusChanged;
            communication.TrafficLightChanged += communication_TrafficLightChanged;                        
            communication.IsProjectLoadedChanged += communication_IsProjectLoadedChanged;
        }

        void communication_IsProjectLoadedChanged (object sender, EventArgs e)
        {
            IsProjectLoaded = communication.IsProjectLoaded;
        }

        void communication_StatusChanged (object sender, EventArgs e)
        {
            // Goes through the Message setter, so every status change also raises this class's
            // MessageChanged.
            Message = communication.Status;
        }


        void communication_TrafficLightChanged (object sender, EventArgs e)
        {
            // Goes through the TrafficLight setter, which raises TrafficLightChanged.
            TrafficLight = communication.TrafficLight;
        }


        void communication_ProgressChanged (object sender, EventArgs e)
        {
            // Cached before re-raising so ProgressChanged handlers that read Progress already see
            // the new value; the original EventArgs are forwarded.
            Progress = communication.Progress;

            if (ProgressChanged != null) 
            {
                ProgressChanged (this, e);
            }
        }

        /// <summary>
        /// Null when the one-argument constructor was used.
        /// </summary>
        public IUserTracker Tracker { get; private set; }


        // device
        public NfcDataEntry[] ActualData 
        { 
            // Reads through to communication.Data on every access, the same source GetParameter,
            // Serialize and Deserialize use.
            get 
            {
                return this.communication.Data;
            }
            set
            {
                this.communication.Data = value;
            }        
        }

        /// <summary>
        /// Held only in this object, not in the communication data; Deserialize sets it from the
        /// XML attribute and Serialize writes it back.
        /// </summary>
        public string PartNumber
        {
            get;
            set;
        }

        public string KMAT_OrderString
        {
            get
            {
                // Pure pass-through to the communication object in both directions.
                return communication.KMAT_OrderString;
            }
            
            set
            {
                communication.KMAT_OrderString = value;
            }
        }

        void communication_NfcTagDetected(object sender, EventArgs e)
        {
            // Re-raised with this instance as sender, so subscribers never need the communication
            // object.
            if (NfcTagDetected != null)
            {
                NfcTagDetected(this, e);
            }
        }

        /// <summary>
        /// Requests the decvice to use nfc reading captabilites. 
        /// </summary>
        public void ReadNfc ()
        {
            communication.ReadNfc ();
        }

        private bool isTimeout { get; set; }

        public void ReadPasswordNfc()
        {
            communication.ReadPasswordNfc();
        }

        public void WriteNfc(bool withoutTagDetection = false)
        {
            
            // The flag only chooses which communication call runs; the default false uses
            // WriteNfc.
            if (withoutTagDetection )
            {
                communication.WriteNfcWithoutTagDetection();
            }
            else
            {
                communication.WriteNfc();
            }
        }

        public event EventHandler NfcTagDetected;


        public string Message 
        { 
            get
            {
                return message;
            }
            
            set
            {
                // MessageChanged fires on every assignment, even when the new text equals the old
                // one.
                this.message = value;

                if (MessageChanged != null)
                {
                    MessageChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler MessageChanged;


        public TrafficLight TrafficLight 
        { 
            get
            {
                return trafficLight;
            }
            
            set
            {
                // TrafficLightChanged fires on every assignment, whether or not the colour
                // changed.
                trafficLight = value;

                if (TrafficLightChanged != null)
                {
                    TrafficLightChanged(this, EventArgs.Empty);
                }
            }
            
        }

        public event EventHandler TrafficLightChanged;
        // STORAGE
        public bool IsProjectLoaded 
        { 
            get
            {
                return isProjectLoaded;
            }
            
            private set
            {
                isProjectLoaded = value;

                if (IsProjectLoadedChanged != null)
                {
                    IsProjectLoadedChanged(this, EventArgs.Empty);
                }
            }        
        }

        public event EventHandler IsProjectLoadedChanged;


        /// <summary>
        /// Unlike Message and TrafficLight, assigning this raises nothing; ProgressChanged comes
        /// only from communication_ProgressChanged.
        /// </summary>
        public int Progress 
        { 
            get; 
            set;
        }

        public event EventHandler ProgressChanged;


        public NfcDataEntry GetParameter (Parameters param)
        {
            // The enum value is the array index: NDEF_Message is 0, while Unknown (-1) or any
            // member at or beyond the array's length throws IndexOutOfRangeException.
            return communication.Data [(int)param];
        }

        public byte[] InternalBufferForDebugging
        {
            get 
            { 
                // Pass-through of the communication object's byte buffer.
                return communication.Buffer; 
            }
        }

        public int GetIntValue (Parameters parameter)
        {
            NfcDataEntry entry = GetParameter (parameter);

            // A Scaling of 0 means the raw value is returned as is. Otherwise raw times Scaling is
            // rounded with Math.Round's default ties-to-even, e.g. raw 241 with Scaling 0.1 gives
            // 24, and raw 5 with Scaling 0.5 gives 2.5, which rounds to 2.
            if (entry.Scaling != 0) 
            {
                return (int)Math.Round (entry.Value * entry.Scaling);
            }

            return entry.Value;
        }

        public short GetSIntValue (Parameters parameter)
        {
            // Scales first and narrows only the rounded result to short. In the unscaled branch
            // the cast keeps the low 16 bits, so raw 65535 reads as -1.
            NfcDataEntry entry = GetParameter (parameter);

            if (entry.Scaling != 0) 
            {
                return (short)(Math.Round(entry.Value * entry.Scaling));
            }

            return (short)entry.Value;
        }

        public void SetIntValue (Parameters parameter, int value)
        {
            NfcDataEntry entry = GetParameter (parameter);

            // Inverse of GetIntValue: with Scaling 0.1 a value of 24 divides to just under 240 in
            // floating point, and the rounding stores raw 240.
            if (entry.Scaling != 0) 
            {
                entry.Value = (int)Math.Round (value / entry.Scaling);
            }
            else 
            {
                entry.Value = value;
            }
        }

        public double GetSDoubleValue (Parameters parameter)
        {
            // Narrows the raw value to short before scaling, so a 16-bit two's-complement value
            // reads as negative: raw 65526 becomes -10, times Scaling 0.5 gives -5. With Scaling 0
            // no narrowing happens and 65526 is returned unchanged.
            NfcDataEntry entry = GetParameter (parameter);

            if (entry.Scaling != 0) 
            {
                return (short)entry.Value * entry.Scaling;
            }

            return entry.Value;
        }

        public double GetDoubleValue (Parameters parameter)
        {
            NfcDataEntry entry = GetParameter (parameter);

            // Raw times Scaling with no rounding, e.g. raw 241 with Scaling 0.1 gives about 24.1.
            if (entry.Scaling != 0) 
            {
                return entry.Value * entry.Scaling;
            }

            return entry.Value;
        }

        public void SetDoubleValue (Parameters parameter, double value)
        {
            NfcDataEntry entry = GetParameter (parameter);
            // Scaled entries go through CalculateRoundedValue and return at once; unscaled ones
            // round the value itself, so 3.7 stores 4.
            if (entry.Scaling != 0) 
            {
                entry.Value = CalculateRoundedValue (value, entry.Scaling);
                return;
            }
            entry.Value = (int)Math.Round (value);
        }

        private int CalculateRoundedValue (double value, double scale)
        {
            int result;
            // Either branch rounds value / scale to the nearest integer with ties to even, e.g.
            // 24.1 with scale 0.1 stores 241 and 2.5 with scale 1 stores 2.
            if (scale < 1) 
            {
                result = (int)Math.Round (value / scale);
            } 
            else 
            {
                result = (int)Math.Round (value / scale, 0);
            }
            return result;
        }

        public bool GetBoolValue (Parameters parameter)
        {
            // Any non-zero raw value counts as true, whatever the Scaling.
            return GetParameter (parameter).Value != 0;
        }

        public void SetBoolValue (Parameters parameter, bool value)
        {
            // Writes the raw value directly, bypassing Scaling.
            GetParameter (parameter).Value = (value ? 1 : 0);
        }

        public double GetMinValue (Parameters parameter)
        {
            NfcDataEntry entry = GetParameter (parameter);
            // Min is stored raw and scaled like Value, without rounding: raw 120 with Scaling 0.1
            // returns about 12.
            if (entry.Scaling != 0) 
            {
                return entry.Min * entry.Scaling;
            }
            return entry.Min;
        }

        public void SetMinValue(Parameters parameter, int value)
        {
            NfcDataEntry entry = GetParameter(parameter);
            // Stores the int as the raw bound without dividing by Scaling, unlike SetIntValue, so
            // callers pass raw units.
            entry.Min = value;
        }

        public double GetMaxValue (Parameters parameter)
        {
            NfcDataEntry entry = GetParameter (parameter);

            // Same raw-to-scaled rule as GetMinValue.
            if (entry.Scaling != 0) 
            {
                return entry.Max * entry.Scaling;
            }

            return entry.Max;
        }

        public void SetMaxValue(Parameters parameter, int value)
        {
            NfcDataEntry entry = GetParameter(parameter);
            // Raw units, as for SetMinValue.
            entry.Max = value;
        }


        public int GetDefaultValue (Parameters parameter)
        {
            NfcDataEntry entry = GetParameter (parameter);

            // Scaled and then rounded to an int, so a raw default of 241 with Scaling 0.1 comes
            // back as 24, not 24.1.
            if (entry.Scaling != 0) 
            {
                return (int)Math.Round(entry.DefaultValue * entry.Scaling );
            }

            return entry.DefaultValue;
        }

        public string Serialize()
        {
            // Builds a Parameters root with a PartNumber attribute and one Parameter element per
            // included entry, each holding a name and a raw value. A null PartNumber makes
            // SetAttributeValue leave the attribute out.
            XDocument xDoc = new XDocument();

            XElement xParameters = new XElement(XmlPowerSupplyConfigurationConstants.Parameters);
            xDoc.Add(xParameters);

            xParameters.SetAttributeValue(XmlPowerSupplyConfigurationConstants.PartNumberAttribute, PartNumber);

            // A null or empty table yields the root element alone.
            if (ActualData != null && ActualData.Length != 0)
            {
                for (int i = 0; i < ActualData.Length; i++)
                {
                    NfcDataEntry entry = ActualData[i];
                    // Drops the checksum entry and the reserved address range, so neither reaches
                    // the XML nor the hash.
                    if (!ChecksumParameterName.Equals(entry.Name)
                        && IsSerializableAddress(entry.Address))
                    {

                        XElement xParameter = new XElement(XmlPowerSupplyConfigurationConstants.Parameter);
                        xParameters.Add(xParameter);

                        // The name comes from the array position cast to Parameters, not from
                        // entry.Name, so the array order must follow the enum. A position with no
                        // enum member is written as its number, which Deserialize would then
                        // reject as UnknownParameter.
                        Parameters enumValue = (Parameters)i;
                        string enumValueInAString = enumValue.ToString();
                        xParameter.Add(XmlUtils.CreateXmlElement(XmlPowerSupplyConfigurationConstants.ParameterName, enumValueInAString));
                        // The raw value is written, so loading restores it without any Scaling
                        // arithmetic.
                        xParameter.Add(XmlUtils.CreateXmlElement(XmlPowerSupplyConfigurationConstants.ParameterValue, entry.Value.ToString()));
                    }
                }
            }

            // This unindented string is exactly what CalculateDataHash hashes, so any change to
            // element names, order or formatting changes the checksum.
            return xDoc.ToString(SaveOptions.DisableFormatting);
        }

        private static bool IsSerializableAddress(int entryAddress)
        {
            // True for any address outside the inclusive range 108 to 114.
            return entryAddress < MIN_ADDRESS_NON_SERIALIZABLE || entryAddress > MAX_ADDRESS_NON_SERIALIZABLE;
        }

        public void Deserialize(string serializedData)
        {
            // Reads the PartNumber attribute, then for each direct Parameter child maps the name
            // to an index and overwrites only that entry's raw Value; entries missing from the XML
            // keep their values. The table must already be loaded. An unknown name throws, leaving
            // entries handled before it already changed.
            if (serializedData != null)
            {
                XDocument xDoc = XmlUtils.CreateXmlDocument(serializedData);

                XAttribute partNumber = xDoc.Root.Attribute(XmlPowerSupplyConfigurationConstants.PartNumberAttribute);
                this.PartNumber = XmlUtils.FindXmlAtributeValue(partNumber);
             
                var xParameters = xDoc.Root.Elements(XmlPowerSupplyConfigurationConstants.Parameter);
                if (xParameters.Any())
                {
                    foreach (var xParameter in xParameters)
                    {
                        string parameterName = XmlUtils.FindXmlElementValue(xParameter.Element(XmlPowerSupplyConfigurationConstants.ParameterName));
                        int parameterIndex = ResolveParameterIndexFromName(parameterName);
                        
                        string parameterValue = XmlUtils.FindXmlElementValue(xParameter.Element(XmlPowerSupplyConfigurationConstants.ParameterValue));
                        // An unparsable value string stores 0 through ToIntValue rather than
                        // failing.
                        this.ActualData[parameterIndex].Value =  ToIntValue(parameterValue);
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("serializedData");
            }
        }

        private static int ResolveParameterIndexFromName(string parameterName)
        {
            // Matches member names exactly and case-sensitively; numeric text such as "20" is not
            // a defined name and is rejected. "Unknown" passes and yields -1, which the caller's
            // array index then rejects.
            if (Enum.IsDefined(typeof(Parameters), parameterName))
            {
                return (int)Enum.Parse(typeof(Parameters), parameterName);
            }
            else
            {
                throw new PowerSupplyConfigurationException (ConfigurationErrorCode.UnknownParameter);
            }
        }

        private static int ToIntValue(string valueIn)
        {
            int valueOut;
            // Null, empty, non-numeric and out-of-range text all become 0 instead of an error.
            if (Int32.TryParse(valueIn, out valueOut))
            {
                return valueOut;
            }
			return 0;
        }

        public string CalculateDataHash()
        {

            // Covers the part number and every serialized raw value, but not the checksum entry or
            // the reserved address range.
            return HashCalculator.GenerateCheckSum(this.Serialize());
        }

    }
}
