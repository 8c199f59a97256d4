/*
 * Names every slot of the device parameter table. A member's integer value is its index into the
 * NfcDataEntry array, which is how GetParameter finds an entry, and its name is the key Serialize
 * writes and Deserialize parses. Numbering is implicit from Unknown = -1, so inserting, removing
 * or reordering a member shifts every later index. Renaming a member makes saved files that use
 * the old name fail with UnknownParameter. Most blocks end with a Checksum_ member.
 */
namespace Quint4Configurator.Model {
    public enum Parameters
    {
        /// <summary>
        /// Sits below the table so NDEF_Message gets 0. GetParameter(Unknown) indexes -1 and
        /// throws.
        /// </summary>
        Unknown = -1,

        // Header
        NDEF_Message, 
        NDEF_Terminator_1, 
        KMAT_OrderNo, 
        NDEF_Terminator_2, 


        /// <summary>
        /// TotalRuntime is 4, right after header slots 0 to 3.
        /// </summary>
        TotalRuntime, 
        ErrorCollector, 
        VoutNom, 



        // psu modified data 1
        Checksum_PsuModifiedData1, 
        LastRuntime, 
        Spare1, 
        
        // psu modified data 2
        Checksum_PsuModifiedData2, 
        /// <summary>
        /// VoPotiMinSet is 11; the group runs to VoutNomSetNfc at 18, and Checksum_PotiAndInputSet
        /// is 19.
        /// </summary>
        VoPotiMinSet, 
        VoPotiMaxSet, 
        RemoteConfig, 
        SwitchOffDelay, 
        SwitchOnDelay, 
        RemoteEdge, 
        RemoteEnable, 
        VoutNomSetNfc, 



        // poti and input setting 
        Checksum_PotiAndInputSet, 


        // out0 parameter
        Out0_CombiEnable, 
        /// <summary>
        /// Out0_CombiEnable is 20. Each OutN block has 30 members ending in
        /// OutN_Checksum_OutxParameter, so Out0 spans 20–49, Out1 50–79 and Out2 80–109.
        /// </summary>
        Out0_Pout, 
        Out0_Vout, 
        Out0_Temp, 
        Out0_VinOk, 
        Out0_RunTime, 
        Out0_Ovp, 
        Out0_AC3, 
        Out0_CombiInvert, 
        Out0_Pout2, 
        Out0_Vout2, 
        Out0_Temp2, 
        Out0_VinOk2, 
        Out0_RunTime2, 
        Out0_Ovp2, 
        Out0_AC32, 
        Out0_Total, 
        Out0_CombiConnect, 
        Out0_Pout3, 
        Out0_Vout3, 
        Out0_Temp3, 
        Out0_VinOk3, 
        Out0_RunTime3, 
        Out0_Ovp3, 
        Out0_AC33, 
        Out0_LimitVout, 
        Out0_LimitPout, 
        Out0_LimitTotRuntime, 
        Out0_LimitTemp, 
        Out0_Checksum_OutxParameter, 



        // out1 parameter
        Out1_CombiEnable, 
        /// <summary>
        /// Same layout as Out0 shifted by 30: Out1_Pout is 51.
        /// </summary>
        Out1_Pout, 
        Out1_Vout, 
        Out1_Temp, 
        Out1_VinOk, 
        Out1_RunTime, 
        Out1_Ovp, 
        Out1_AC3, 
        Out1_CombiInvert, 
        Out1_Pout2, 
        Out1_Vout2, 
        Out1_Temp2, 
        Out1_VinOk2, 
        Out1_RunTime2, 
        Out1_Ovp2, 
        Out1_AC32, 
        Out1_Total, 
        Out1_CombiConnect, 
        Out1_Pout3, 
        Out1_Vout3, 
        Out1_Temp3, 
        Out1_VinOk3, 
        Out1_RunTime3, 
        Out1_Ovp3, 
        Out1_AC33, 
        Out1_LimitVout, 
        Out1_LimitPout, 
        Out1_LimitTotRuntime, 
        Out1_LimitTemp, 
        Out1_Checksum_OutxParameter, 



        // out2 parameter
        Out2_CombiEnable, 
        /// <summary>
        /// Out2_Pout is 81, again 30 above its Out1 counterpart.
        /// </summary>
        Out2_Pout, 
        Out2_Vout, 
        Out2_Temp, 
        Out2_VinOk, 
        Out2_RunTime, 
        Out2_Ovp, 
        Out2_AC3, 
        Out2_CombiInvert, 
        Out2_Pout2, 
        Out2_Vout2, 
        Out2_Temp2, 
        Out2_VinOk2, 
        Out2_RunTime2, 
        Out2_Ovp2, 
        Out2_AC32, 
        Out2_Total, 
        Out2_CombiConnect, 
        Out2_Pout3, 
        Out2_Vout3, 
        Out2_Temp3, 
        Out2_VinOk3, 
        Out2_RunTime3, 
        Out2_Ovp3, 
        Out2_AC33, 
        Out2_LimitVout, 
        Out2_LimitPout, 
        Out2_LimitTotRuntime, 
        Out2_LimitTemp, 
        Out2_Checksum_OutxParameter, 



        // out2 analog function 
        FuncSelect, 
        /// <summary>
        /// FuncSelect is 110, so Routing is 111, and Checksum_Out2AnalogFunc closes the group at
        /// 115.
        /// </summary>
        Routing, 
        Control, 
        AnalogOffset, 
        AnalogGain, 
        Checksum_Out2AnalogFunc, 

        /// <summary>
        /// VoutDrop is 116; Checksum_OutputCharacter closes this group at 124.
        /// </summary>
        VoutDrop, 
        IoutCharacteristic, 
        Sfb, 
        ExtraBoost, 
        PowerBoost, 
        Spare3, 
        Mode, 
        TFuseMax, 
        Checksum_OutputCharacter, 



        // production data block
        PsuType, 
        /// <summary>
        /// PsuType is 125; Checksum_ProductionData closes the block at 138.
        /// </summary>
        OutputCurrent, 
        OutputVoltage, 
        InputVoltage, 
        Variants, 
        Family, 
        SerialNumCharacter, 
        SerialNumNumber, 
        PsuRev, 
        ProdDateCodeWeek, 
        ProdDateCodeYear, 
        Spare5,
        Spare6, 
        Checksum_ProductionData, 



        // error data
        Command, 
        /// <summary>
        /// Command is 139; Checksum_NfcStatus is 144 and NfcEepromError 145.
        /// </summary>
        WriteNfcData, 
        ResetTotalRuntime, 
        SetFlashDefaults, 
        Status, 
        Checksum_NfcStatus, 
        NfcEepromError, 
        
        /// <summary>
        /// PsuModifiedData1 is 146; no Checksum_ member appears from here until
        /// Checksum_EepromErrorStatus at 179.
        /// </summary>
        PsuModifiedData1, 
        PsuModifiedData2, 
        PotiInputSet, 
        Out1Parameter, 
        Out2Parameter, 
        Out3Parameter, 
        Out2AnalogFunction, 
        OutputCharacter, 
        ProductionData, 
        NfcCommand, 
        ErrorData, 

        FutureUse1, 
        FutureUse2, 
        FutureUse3, 
        FutureUse4, 
        DeltaInternal, 
        
        InternalEepromError,


        /// <summary>
        /// The _2 members are separate slots with their own indices: PsuModifiedData1 is 146, while
        /// PsuModifiedData1_2 is 163.
        /// </summary>
        PsuModifiedData1_2,
        PsuModifiedData2_2,
        PotiInputSet_2, 
        Out1Parameter_2, 
        Out2Parameter_2, 
        Out3Parameter_2, 
        Out2AnalogFunction_2, 
        OutputCharacter_2, 
        ProductionData_2, 
        NfcStatus, 
        EepromError, 

        FutureUse1_2,
        FutureUse2_2, 
        FutureUse3_2, 
        FutureUse4_2, 
        DeltaInternal_2, 


        Checksum_EepromErrorStatus, 



        // additional block
        FuseTriggerFactor, 
        /// <summary>
        /// FuseTriggerFactor is 180; Checksum_Additionals closes the block at 193.
        /// </summary>
        Activation, 
        VoltageDropActivation, 
        FusePowerReference, 
        FutureUse1_3, 
        FutureUse2_3, 
        FutureUse3_3, 
        Out1PoutIoutUser, 
        Out2PoutIoutUser, 
        Out3PoutIoutUser, 
        FuseModeVoltTrg, 
        FuseModeVoltTim, 
        Free1, 
        Checksum_Additionals, 



        // firmware block
        FWVersionMajor, 
        /// <summary>
        /// FWVersionMajor is 194, Checksum_FWVersion 198 and Free2 199.
        /// </summary>
        FWVersionMinor, 
        FWVersionBugfix, 
        FWVersionBuild, 
        Checksum_FWVersion, 
        Free2, 
 
        /// <summary>
        /// LockPW_1 is 200, so Lock_Access is 206 and Checksum_NfcLock 207.
        /// </summary>
        LockPW_1, 
        LockPW_2, 
        LockPW_3, 
        LockPW_4, 
        LockPW_5, 
        LockPW_6, 
        Lock_Access, 
        Checksum_NfcLock, 



        // diagnosis threshold block
        Out1EnableVinThreshold, 
        /// <summary>
        /// Out1EnableVinThreshold is 208. Each OutN threshold group has seven members, so Out2
        /// starts at 215 and Out3 at 222.
        /// </summary>
        Out1EnableOvpAux, 
        Out1InvertVinThreshold,
        Out1InvertOvpAux, 
        Out1ConnectVinThreshold, 
        Out1ConnectOvpAux, 
        Out1VinTresVolt, 
        
        Out2EnableVinThreshold, 
        Out2EnableOvpAux, 
        Out2InvertVinThreshold, 
        Out2InvertOvpAux, 
        Out2ConnectVinThreshold, 
        Out2ConnectOvpAux, 
        Out2VinTresVolt, 
        
        Out3EnableVinThreshold, 
        Out3EnableOvpAux, 
        Out3InvertVinThreshold, 
        Out3InvertOvpAux, 
        Out3ConnectVinThreshold, 
        Out3ConnectOvpAux, 
        Out3VinTresVolt, 
        FutureUse, 
        Checksum_FutureUse, 



        // mfg internal block
        MfgInternal, 
        /// <summary>
        /// MfgInternal is 231, so this checksum is 232.
        /// </summary>
        Checksum_MfgInternal, 



        // customer device mark block
        Cu_DeviceMark_01, 
        /// <summary>
        /// Cu_DeviceMark_01 is 233, so Cu_DeviceMark_NN sits at 232 + NN; _63 is 295 and the block
        /// checksum is 296.
        /// </summary>
        Cu_DeviceMark_02, 
        Cu_DeviceMark_03, 
        Cu_DeviceMark_04,
        Cu_DeviceMark_05, 
        Cu_DeviceMark_06, 
        Cu_DeviceMark_07, 
        Cu_DeviceMark_08, 
        Cu_DeviceMark_09, 
        Cu_DeviceMark_10, 
        Cu_DeviceMark_11, 
        Cu_DeviceMark_12, 
        Cu_DeviceMark_13, 
        Cu_DeviceMark_14,
        Cu_DeviceMark_15, 
        Cu_DeviceMark_16, 
        Cu_DeviceMark_17, 
        Cu_DeviceMark_18, 
        Cu_DeviceMark_19, 
        Cu_DeviceMark_20, 
        Cu_DeviceMark_21, 
        Cu_DeviceMark_22, 
        Cu_DeviceMark_23, 
        Cu_DeviceMark_24,
        Cu_DeviceMark_25, 
        Cu_DeviceMark_26, 
        Cu_DeviceMark_27, 
        Cu_DeviceMark_28, 
        Cu_DeviceMark_29, 
        Cu_DeviceMark_30, 
        Cu_DeviceMark_31, 
        Cu_DeviceMark_32, 
        Cu_DeviceMark_33, 
        Cu_DeviceMark_34,
        Cu_DeviceMark_35, 
        Cu_DeviceMark_36, 
        Cu_DeviceMark_37, 
        Cu_DeviceMark_38, 
        Cu_DeviceMark_39, 
        Cu_DeviceMark_40, 
        Cu_DeviceMark_41, 
        Cu_DeviceMark_42, 
        Cu_DeviceMark_43, 
        Cu_DeviceMark_44,
        Cu_DeviceMark_45, 
        Cu_DeviceMark_46, 
        Cu_DeviceMark_47, 
        Cu_DeviceMark_48, 
        Cu_DeviceMark_49, 
        Cu_DeviceMark_50, 
        Cu_DeviceMark_51, 
        Cu_DeviceMark_52, 
        Cu_DeviceMark_53,
        Cu_DeviceMark_54,
        Cu_DeviceMark_55, 
        Cu_DeviceMark_56, 
        Cu_DeviceMark_57, 
        Cu_DeviceMark_58, 
        Cu_DeviceMark_59, 
        Cu_DeviceMark_60, 
        Cu_DeviceMark_61, 
        Cu_DeviceMark_62,
        Cu_DeviceMark_63, 
        Checksum_Cu_Individualistion, 

        /// <summary>
        /// Not a table slot. With implicit numbering it evaluates to 297, one past the last real
        /// member, so it counts the slots from NDEF_Message on.
        /// </summary>
        ParameterCount
    }
}
