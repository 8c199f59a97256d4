namespace Quint4Configurator.Properties {
    using System.Reflection;
    
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PCLRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PCLRes() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quint4Configurator.Properties.PCLRes", typeof(PCLRes).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Title ähnelt.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Address ähnelt.
        /// </summary>
        internal static string TX_Address {
            get {
                return ResourceManager.GetString("TX_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analog ähnelt.
        /// </summary>
        internal static string TX_Analog {
            get {
                return ResourceManager.GetString("TX_Analog", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Button Lock ähnelt.
        /// </summary>
        internal static string TX_ButtonLock {
            get {
                return ResourceManager.GetString("TX_ButtonLock", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Characteristics ähnelt.
        /// </summary>
        internal static string TX_Characteristics {
            get {
                return ResourceManager.GetString("TX_Characteristics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CLOSED if, open active ähnelt.
        /// </summary>
        internal static string TX_ClosedActive {
            get {
                return ResourceManager.GetString("TX_ClosedActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Control Input ähnelt.
        /// </summary>
        internal static string TX_ControlInput {
            get {
                return ResourceManager.GetString("TX_ControlInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date Code ähnelt.
        /// </summary>
        internal static string TX_Datecode {
            get {
                return ResourceManager.GetString("TX_Datecode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay off ähnelt.
        /// </summary>
        internal static string TX_DelayOff {
            get {
                return ResourceManager.GetString("TX_DelayOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay on ähnelt.
        /// </summary>
        internal static string TX_DelayOn {
            get {
                return ResourceManager.GetString("TX_DelayOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device Data ähnelt.
        /// </summary>
        internal static string TX_DeviceData {
            get {
                return ResourceManager.GetString("TX_DeviceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Description ähnelt.
        /// </summary>
        internal static string TX_DeviceDescription {
            get {
                return ResourceManager.GetString("TX_DeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device Mark ähnelt.
        /// </summary>
        internal static string TX_DeviceMark {
            get {
                return ResourceManager.GetString("TX_DeviceMark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Digital ähnelt.
        /// </summary>
        internal static string TX_Digital {
            get {
                return ResourceManager.GetString("TX_Digital", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamic Boost ähnelt.
        /// </summary>
        internal static string TX_DynamicBoost {
            get {
                return ResourceManager.GetString("TX_DynamicBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die End-Value ähnelt.
        /// </summary>
        internal static string TX_EndValue {
            get {
                return ResourceManager.GetString("TX_EndValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The device description could not be found. Please try again to read the device using a different USB port. ähnelt.
        /// </summary>
        internal static string TX_ErrDeviceDescriptionNotFound {
            get {
                return ResourceManager.GetString("TX_ErrDeviceDescriptionNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Error ähnelt.
        /// </summary>
        internal static string TX_Error {
            get {
                return ResourceManager.GetString("TX_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Could not read the device description. ähnelt.
        /// </summary>
        internal static string TX_ErrReadDeviceDescription {
            get {
                return ResourceManager.GetString("TX_ErrReadDeviceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cannot read profile ähnelt.
        /// </summary>
        internal static string TX_ErrReadProfile {
            get {
                return ResourceManager.GetString("TX_ErrReadProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Profil lesen ist ein Fehler aufgetreten. Es wird mit Standardprofil weitergearbeitet. ähnelt.
        /// </summary>
        internal static string TX_ErrWriteProfile {
            get {
                return ResourceManager.GetString("TX_ErrWriteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die extended ähnelt.
        /// </summary>
        internal static string TX_Extended {
            get {
                return ResourceManager.GetString("TX_Extended", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Current ähnelt.
        /// </summary>
        internal static string TX_FuseCurrent {
            get {
                return ResourceManager.GetString("TX_FuseCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fusemode ähnelt.
        /// </summary>
        internal static string TX_Fusemode {
            get {
                return ResourceManager.GetString("TX_Fusemode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Operate Time ähnelt.
        /// </summary>
        internal static string TX_FuseOperateTime {
            get {
                return ResourceManager.GetString("TX_FuseOperateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hiccup ähnelt.
        /// </summary>
        internal static string TX_Hiccup {
            get {
                return ResourceManager.GetString("TX_Hiccup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h ähnelt.
        /// </summary>
        internal static string TX_HourAbbreviation {
            get {
                return ResourceManager.GetString("TX_HourAbbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Information ähnelt.
        /// </summary>
        internal static string TX_Info {
            get {
                return ResourceManager.GetString("TX_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IOUT ähnelt.
        /// </summary>
        internal static string TX_IOut {
            get {
                return ResourceManager.GetString("TX_IOut", resourceCulture);
            }
        }
        
        internal static string TX_KMATOrderKey {
            get {
                return ResourceManager.GetString("TX_KMATOrderKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Language ähnelt.
        /// </summary>
        internal static string TX_Language {
            get {
                return ResourceManager.GetString("TX_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The selected language is saved when the program is closed. The application must be restarted for that to work. ähnelt.
        /// </summary>
        internal static string TX_LanguageInfo {
            get {
                return ResourceManager.GetString("TX_LanguageInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last Opteration Time D h ähnelt.
        /// </summary>
        internal static string TX_Last_OperatingTime {
            get {
                return ResourceManager.GetString("TX_Last_OperatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path ändern... ähnelt.
        /// </summary>
        internal static string TX_LogPath {
            get {
                return ResourceManager.GetString("TX_LogPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die About ähnelt.
        /// </summary>
        internal static string TX_MnuAbout {
            get {
                return ResourceManager.GetString("TX_MnuAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exit ähnelt.
        /// </summary>
        internal static string TX_MnuEnd {
            get {
                return ResourceManager.GetString("TX_MnuEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter from factory settings ähnelt.
        /// </summary>
        internal static string TX_MnuFactorySettings {
            get {
                return ResourceManager.GetString("TX_MnuFactorySettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device description ähnelt.
        /// </summary>
        internal static string TX_MnuInfo {
            get {
                return ResourceManager.GetString("TX_MnuInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open log window ähnelt.
        /// </summary>
        internal static string TX_MnuLog {
            get {
                return ResourceManager.GetString("TX_MnuLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New ähnelt.
        /// </summary>
        internal static string TX_MnuNew {
            get {
                return ResourceManager.GetString("TX_MnuNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.60-0/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904600 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.60-1/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904601 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904601", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.60-2/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904602 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904602", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.61-1/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904611 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904611", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.62-0/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904620 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.62-1/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904621 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904621", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.04.62-2/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2904622 {
            get {
                return ResourceManager.GetString("TX_MnuNew2904622", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die New 29.10.11-9/0/0 ähnelt.
        /// </summary>
        internal static string TX_MnuNew2910119 {
            get {
                return ResourceManager.GetString("TX_MnuNew2910119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open... ähnelt.
        /// </summary>
        internal static string TX_MnuOpen {
            get {
                return ResourceManager.GetString("TX_MnuOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Options ähnelt.
        /// </summary>
        internal static string TX_MnuOptions {
            get {
                return ResourceManager.GetString("TX_MnuOptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profile ähnelt.
        /// </summary>
        internal static string TX_MnuProfile {
            get {
                return ResourceManager.GetString("TX_MnuProfile", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Save as... ähnelt.
        /// </summary>
        internal static string TX_MnuSave {
            get {
                return ResourceManager.GetString("TX_MnuSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        internal static string TX_MnuSettings {
            get {
                return ResourceManager.GetString("TX_MnuSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Show demo device ähnelt.
        /// </summary>
        internal static string TX_NoConnDemo {
            get {
                return ResourceManager.GetString("TX_NoConnDemo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No device connected ähnelt.
        /// </summary>
        internal static string TX_NoConnTag {
            get {
                return ResourceManager.GetString("TX_NoConnTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No Quint4 device ähnelt.
        /// </summary>
        internal static string TX_NoQuint4Device {
            get {
                return ResourceManager.GetString("TX_NoQuint4Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Open ähnelt.
        /// </summary>
        internal static string TX_OpenActive {
            get {
                return ResourceManager.GetString("TX_OpenActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Options ähnelt.
        /// </summary>
        internal static string TX_Options {
            get {
                return ResourceManager.GetString("TX_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out1 ähnelt.
        /// </summary>
        internal static string TX_Out1 {
            get {
                return ResourceManager.GetString("TX_Out1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out2 ähnelt.
        /// </summary>
        internal static string TX_Out2 {
            get {
                return ResourceManager.GetString("TX_Out2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out3 ähnelt.
        /// </summary>
        internal static string TX_Out3 {
            get {
                return ResourceManager.GetString("TX_Out3", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Output Voltage ähnelt.
        /// </summary>
        internal static string TX_OutputVoltage {
            get {
                return ResourceManager.GetString("TX_OutputVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parallel mode ähnelt.
        /// </summary>
        internal static string TX_ParalelMode {
            get {
                return ResourceManager.GetString("TX_ParalelMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Write parameters ähnelt.
        /// </summary>
        internal static string TX_ParametersWrite {
            get {
                return ResourceManager.GetString("TX_ParametersWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Part number ähnelt.
        /// </summary>
        internal static string TX_Partnumber {
            get {
                return ResourceManager.GetString("TX_Partnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Password ähnelt.
        /// </summary>
        internal static string TX_Password {
            get {
                return ResourceManager.GetString("TX_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Change password ähnelt.
        /// </summary>
        internal static string TX_PasswordChange {
            get {
                return ResourceManager.GetString("TX_PasswordChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Confirmation ähnelt.
        /// </summary>
        internal static string TX_PasswordCommit {
            get {
                return ResourceManager.GetString("TX_PasswordCommit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Old password ähnelt.
        /// </summary>
        internal static string TX_PasswordOld {
            get {
                return ResourceManager.GetString("TX_PasswordOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Read or write to the device only with entering a password. A password could be entered by the menu PSU parameter. ähnelt.
        /// </summary>
        internal static string TX_PasswordText {
            get {
                return ResourceManager.GetString("TX_PasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die POUT ähnelt.
        /// </summary>
        internal static string TX_POut {
            get {
                return ResourceManager.GetString("TX_POut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if CLOSED ähnelt.
        /// </summary>
        internal static string TX_PSOn {
            get {
                return ResourceManager.GetString("TX_PSOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if OPEN, CLOSED=sleep mode ähnelt.
        /// </summary>
        internal static string TX_PSSleep {
            get {
                return ResourceManager.GetString("TX_PSSleep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Read ähnelt.
        /// </summary>
        internal static string TX_Read {
            get {
                return ResourceManager.GetString("TX_Read", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No NFC reader has been connected yet. ähnelt.
        /// </summary>
        internal static string TX_ReaderNotConnected {
            get {
                return ResourceManager.GetString("TX_ReaderNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relais ähnelt.
        /// </summary>
        internal static string TX_Relais {
            get {
                return ResourceManager.GetString("TX_Relais", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Revision ähnelt.
        /// </summary>
        internal static string TX_Revision {
            get {
                return ResourceManager.GetString("TX_Revision", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please isolate the device until the program was started. ähnelt.
        /// </summary>
        internal static string TX_SearchNFC {
            get {
                return ResourceManager.GetString("TX_SearchNFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial number ähnelt.
        /// </summary>
        internal static string TX_Seriennummer {
            get {
                return ResourceManager.GetString("TX_Seriennummer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFB Boost ähnelt.
        /// </summary>
        internal static string TX_SFBBoost {
            get {
                return ResourceManager.GetString("TX_SFBBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Signalisation ähnelt.
        /// </summary>
        internal static string TX_Signalisation {
            get {
                return ResourceManager.GetString("TX_Signalisation", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Specifications ähnelt.
        /// </summary>
        internal static string TX_Specifications {
            get {
                return ResourceManager.GetString("TX_Specifications", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge mit der Adresse der Spezifikationsseite.
        /// </summary>
        internal static string TX_SpecificationURI {
            get {
                return ResourceManager.GetString("TX_SpecificationURI", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard ähnelt.
        /// </summary>
        internal static string TX_Standard {
            get {
                return ResourceManager.GetString("TX_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start-Value ähnelt.
        /// </summary>
        internal static string TX_StartValue {
            get {
                return ResourceManager.GetString("TX_StartValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Static Boost ähnelt.
        /// </summary>
        internal static string TX_StaticBoost {
            get {
                return ResourceManager.GetString("TX_StaticBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Total Operating Time ähnelt.
        /// </summary>
        internal static string TX_TotalOperatingTime {
            get {
                return ResourceManager.GetString("TX_TotalOperatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die U/I characteristics ähnelt.
        /// </summary>
        internal static string TX_UICharactersitics {
            get {
                return ResourceManager.GetString("TX_UICharactersitics", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOUT ähnelt.
        /// </summary>
        internal static string TX_UOut {
            get {
                return ResourceManager.GetString("TX_UOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voltage drop ähnelt.
        /// </summary>
        internal static string TX_VoltageDrop {
            get {
                return ResourceManager.GetString("TX_VoltageDrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Write ähnelt.
        /// </summary>
        internal static string TX_Write {
            get {
                return ResourceManager.GetString("TX_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die write Modbus memlog ähnelt.
        /// </summary>
        internal static string TX_WriteMemLog {
            get {
                return ResourceManager.GetString("TX_WriteMemLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The device has 3x AC Derating and can delivery 2.5xIOUTRated for 5 s every 3 min ähnelt.
        /// </summary>
        public static string TXS_3ACText {
            get {
                return ResourceManager.GetString("TXS_3ACText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3xAC ähnelt.
        /// </summary>
        public static string TXS_AC3 {
            get {
                return ResourceManager.GetString("TXS_AC3", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analog ähnelt.
        /// </summary>
        public static string TXS_Analog {
            get {
                return ResourceManager.GetString("TXS_Analog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AND ähnelt.
        /// </summary>
        public static string TXS_AND {
            get {
                return ResourceManager.GetString("TXS_AND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Button Lock ähnelt.
        /// </summary>
        public static string TXS_ButtonLock {
            get {
                return ResourceManager.GetString("TXS_ButtonLock", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Chinese ähnelt.
        /// </summary>
        public static string TXS_Chinese {
            get {
                return ResourceManager.GetString("TXS_Chinese", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CLOSED ähnelt.
        /// </summary>
        public static string TXS_CLOSED {
            get {
                return ResourceManager.GetString("TXS_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Configuration not found ähnelt.
        /// </summary>
        public static string TXS_ConfigurationNotFound {
            get {
                return ResourceManager.GetString("TXS_ConfigurationNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Control Input ähnelt.
        /// </summary>
        public static string TXS_ControlInput {
            get {
                return ResourceManager.GetString("TXS_ControlInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datasheet not found ähnelt.
        /// </summary>
        public static string TXS_DatasheetNotFound {
            get {
                return ResourceManager.GetString("TXS_DatasheetNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die schains are not supported ähnelt.
        /// </summary>
        public static string TXS_DatasheetUnexpected {
            get {
                return ResourceManager.GetString("TXS_DatasheetUnexpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Date Code ähnelt.
        /// </summary>
        public static string TXS_Datecode {
            get {
                return ResourceManager.GetString("TXS_Datecode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay Off ähnelt.
        /// </summary>
        public static string TXS_DelayOff {
            get {
                return ResourceManager.GetString("TXS_DelayOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay On ähnelt.
        /// </summary>
        public static string TXS_DelayOn {
            get {
                return ResourceManager.GetString("TXS_DelayOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device ähnelt.
        /// </summary>
        public static string TXS_Device {
            get {
                return ResourceManager.GetString("TXS_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device Data ähnelt.
        /// </summary>
        public static string TXS_DeviceData {
            get {
                return ResourceManager.GetString("TXS_DeviceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device Mark ähnelt.
        /// </summary>
        public static string TXS_DeviceMark {
            get {
                return ResourceManager.GetString("TXS_DeviceMark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Difference must not be smaller 1 ähnelt.
        /// </summary>
        public static string TXS_DifferenceToSmall {
            get {
                return ResourceManager.GetString("TXS_DifferenceToSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Digital ähnelt.
        /// </summary>
        public static string TXS_Digital {
            get {
                return ResourceManager.GetString("TXS_Digital", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selective Fuse circuit protection is activated. ähnelt.
        /// </summary>
        public static string TXS_DisableProtection {
            get {
                return ResourceManager.GetString("TXS_DisableProtection", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamic Boost activated ähnelt.
        /// </summary>
        public static string TXS_DynamicBoostActivated {
            get {
                return ResourceManager.GetString("TXS_DynamicBoostActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selective Fuse circuit protection is deactivated! ähnelt.
        /// </summary>
        public static string TXS_EnableProtection {
            get {
                return ResourceManager.GetString("TXS_EnableProtection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die English ähnelt.
        /// </summary>
        public static string TXS_English {
            get {
                return ResourceManager.GetString("TXS_English", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Die Logdatei konnte nicht erstellt werden. Möglicherweise wird an anderer Stelle noch im Logfile geschrieben. Protokollfunktion ist deaktiviert. (JaDataCollector).
        /// </summary>
        public static string TXS_ErrCreateLog {
            get {
                return ResourceManager.GetString("TXS_ErrCreateLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Input Voltage OK ähnelt.
        /// </summary>
        public static string TXS_ERRInputVoltageOK {
            get {
                return ResourceManager.GetString("TXS_ERRInputVoltageOK", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No connection could be established. Another application is probably currently communicating with the NFC interface.
        ///Please close all applications and try again. This could be indicated by clicking &quot;Retry&quot;. If you have another NFC reader connected please disconnect it. ähnelt.
        /// </summary>
        public static string TXS_ErrNfcGeneral {
            get {
                return ResourceManager.GetString("TXS_ErrNfcGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The reading of registers has failed. Please press &quot;Retry&quot; to try again. ähnelt.
        /// </summary>
        public static string TXS_ErrNfcRead {
            get {
                return ResourceManager.GetString("TXS_ErrNfcRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The NFC portion of your device does not respond. Please check if there is any other application using your NFC stick. ähnelt.
        /// </summary>
        public static string TXS_ErrNfcTimeout {
            get {
                return ResourceManager.GetString("TXS_ErrNfcTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The writing of registers has failed. Please press &quot;Retry&quot; to try again. ähnelt.
        /// </summary>
        public static string TXS_ErrNfcWrite {
            get {
                return ResourceManager.GetString("TXS_ErrNfcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Mode ähnelt.
        /// </summary>
        public static string TXS_Fusemode {
            get {
                return ResourceManager.GetString("TXS_Fusemode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Mode Current ähnelt.
        /// </summary>
        public static string TXS_FuseModeCurrent {
            get {
                return ResourceManager.GetString("TXS_FuseModeCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Mode Current Derated ähnelt.
        /// </summary>
        public static string TXS_FuseModeCurrentDerated {
            get {
                return ResourceManager.GetString("TXS_FuseModeCurrentDerated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fuse Mode Delay ähnelt.
        /// </summary>
        public static string TXS_FuseModeDelay {
            get {
                return ResourceManager.GetString("TXS_FuseModeDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die German ähnelt.
        /// </summary>
        public static string TXS_German {
            get {
                return ResourceManager.GetString("TXS_German", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hiccup ähnelt.
        /// </summary>
        public static string TXS_Hiccup {
            get {
                return ResourceManager.GetString("TXS_Hiccup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die High ähnelt.
        /// </summary>
        public static string TXS_High {
            get {
                return ResourceManager.GetString("TXS_High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IOUT ähnelt.
        /// </summary>
        public static string TXS_IOut {
            get {
                return ResourceManager.GetString("TXS_IOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Japanese ähnelt.
        /// </summary>
        public static string TXS_Japanese {
            get {
                return ResourceManager.GetString("TXS_Japanese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last Operation Time ähnelt.
        /// </summary>
        public static string TXS_LastOperatingTime {
            get {
                return ResourceManager.GetString("TXS_LastOperatingTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Low ähnelt.
        /// </summary>
        public static string TXS_Low {
            get {
                return ResourceManager.GetString("TXS_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ≤${0} ähnelt.
        /// </summary>
        public static string TXS_MaxVoltage {
            get {
                return ResourceManager.GetString("TXS_MaxVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ≥${0} ähnelt.
        /// </summary>
        public static string TXS_MinVoltage {
            get {
                return ResourceManager.GetString("TXS_MinVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mode ähnelt.
        /// </summary>
        public static string TXS_Mode {
            get {
                return ResourceManager.GetString("TXS_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No parameters ähnelt.
        /// </summary>
        public static string TXS_NoParameters {
            get {
                return ResourceManager.GetString("TXS_NoParameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OFF ähnelt.
        /// </summary>
        public static string TXS_OFF {
            get {
                return ResourceManager.GetString("TXS_OFF", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ON ähnelt.
        /// </summary>
        public static string TXS_ON {
            get {
                return ResourceManager.GetString("TXS_ON", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OPEN ähnelt.
        /// </summary>
        public static string TXS_OPEN {
            get {
                return ResourceManager.GetString("TXS_OPEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OR ähnelt.
        /// </summary>
        public static string TXS_OR {
            get {
                return ResourceManager.GetString("TXS_OR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out CLOSED if ähnelt.
        /// </summary>
        public static string TXS_OUT_CLOSED_IF {
            get {
                return ResourceManager.GetString("TXS_OUT_CLOSED_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out high if ähnelt.
        /// </summary>
        public static string TXS_OUT_HIGH_IF {
            get {
                return ResourceManager.GetString("TXS_OUT_HIGH_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out low if ähnelt.
        /// </summary>
        public static string TXS_OUT_LOW_IF {
            get {
                return ResourceManager.GetString("TXS_OUT_LOW_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out OPEN if ähnelt.
        /// </summary>
        public static string TXS_OUT_OPEN_IF {
            get {
                return ResourceManager.GetString("TXS_OUT_OPEN_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OUTID1 ähnelt.
        /// </summary>
        public static string TXS_Out1 {
            get {
                return ResourceManager.GetString("TXS_Out1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OUTID2 ähnelt.
        /// </summary>
        public static string TXS_Out2 {
            get {
                return ResourceManager.GetString("TXS_Out2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out2 analog if ähnelt.
        /// </summary>
        public static string TXS_OUT2_ANALOG_IF {
            get {
                return ResourceManager.GetString("TXS_OUT2_ANALOG_IF", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out2 digital if ähnelt.
        /// </summary>
        public static string TXS_OUT2_DIGITAL_IF {
            get {
                return ResourceManager.GetString("TXS_OUT2_DIGITAL_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OUTID3 ähnelt.
        /// </summary>
        public static string TXS_Out3 {
            get {
                return ResourceManager.GetString("TXS_Out3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out3 if ähnelt.
        /// </summary>
        public static string TXS_OUT3_IF {
            get {
                return ResourceManager.GetString("TXS_OUT3_IF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOUT ähnelt.
        /// </summary>
        public static string TXS_OutputVoltage {
            get {
                return ResourceManager.GetString("TXS_OutputVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOUT@IOUT=RatedLoad ähnelt.
        /// </summary>
        public static string TXS_OutputVoltageRatedLoad {
            get {
                return ResourceManager.GetString("TXS_OutputVoltageRatedLoad", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parallel Mode ähnelt.
        /// </summary>
        public static string TXS_ParalelMode {
            get {
                return ResourceManager.GetString("TXS_ParalelMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reading parameters ähnelt.
        /// </summary>
        public static string TXS_ParametersRead {
            get {
                return ResourceManager.GetString("TXS_ParametersRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die writing parameters ähnelt.
        /// </summary>
        public static string TXS_ParametersWrite {
            get {
                return ResourceManager.GetString("TXS_ParametersWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Part Number ähnelt.
        /// </summary>
        public static string TXS_Partnumber {
            get {
                return ResourceManager.GetString("TXS_Partnumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die POUTP \u0009[W] ähnelt.
        /// </summary>
        public static string TXS_POutP {
            get {
                return ResourceManager.GetString("TXS_POutP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if RC = GND (PSU on) ähnelt.
        /// </summary>
        public static string TXS_PSUOnGND {
            get {
                return ResourceManager.GetString("TXS_PSUOnGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if closed ähnelt.
        /// </summary>
        public static string TXS_PsuOnIfClosed {
            get {
                return ResourceManager.GetString("TXS_PsuOnIfClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if opened ähnelt.
        /// </summary>
        public static string TXS_PsuOnIfOpened {
            get {
                return ResourceManager.GetString("TXS_PsuOnIfOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PSU on if RC ≠ GND (PSU off) ähnelt.
        /// </summary>
        public static string TXS_PSUOnNotGND {
            get {
                return ResourceManager.GetString("TXS_PSUOnNotGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Read ähnelt.
        /// </summary>
        public static string TXS_Reading {
            get {
                return ResourceManager.GetString("TXS_Reading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Russian ähnelt.
        /// </summary>
        public static string TXS_Russian {
            get {
                return ResourceManager.GetString("TXS_Russian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serial Number ähnelt.
        /// </summary>
        public static string TXS_Seriennummer {
            get {
                return ResourceManager.GetString("TXS_Seriennummer", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Server not available ähnelt.
        /// </summary>
        public static string TXS_ServerNotAvailable {
            get {
                return ResourceManager.GetString("TXS_ServerNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFB boost activated ähnelt.
        /// </summary>
        public static string TXS_SFBBoostActivated {
            get {
                return ResourceManager.GetString("TXS_SFBBoostActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Signalisation ähnelt.
        /// </summary>
        public static string TXS_Signalistation {
            get {
                return ResourceManager.GetString("TXS_Signalistation", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Static Boost activated ähnelt.
        /// </summary>
        public static string TXS_StaticBoostActivated {
            get {
                return ResourceManager.GetString("TXS_StaticBoostActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Button Lock ähnelt.
        /// </summary>
        public static string TXS_SummaryButtonsDisabled {
            get {
                return ResourceManager.GetString("TXS_SummaryButtonsDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Current: ähnelt.
        /// </summary>
        public static string TXS_SummaryCurrent {
            get {
                return ResourceManager.GetString("TXS_SummaryCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay off: ähnelt.
        /// </summary>
        public static string TXS_SummaryDelayOff {
            get {
                return ResourceManager.GetString("TXS_SummaryDelayOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay on: ähnelt.
        /// </summary>
        public static string TXS_SummaryDelayOn {
            get {
                return ResourceManager.GetString("TXS_SummaryDelayOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Delay time: ähnelt.
        /// </summary>
        public static string TXS_SummaryDelayTime {
            get {
                return ResourceManager.GetString("TXS_SummaryDelayTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamic boost: ähnelt.
        /// </summary>
        public static string TXS_SummaryDynamicBoost {
            get {
                return ResourceManager.GetString("TXS_SummaryDynamicBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fusemode: ähnelt.
        /// </summary>
        public static string TXS_SummaryFuseMode {
            get {
                return ResourceManager.GetString("TXS_SummaryFuseMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hiccup: ähnelt.
        /// </summary>
        public static string TXS_SummaryHiccup {
            get {
                return ResourceManager.GetString("TXS_SummaryHiccup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No current derating ähnelt.
        /// </summary>
        public static string TXS_SummaryNoCurrentDerating {
            get {
                return ResourceManager.GetString("TXS_SummaryNoCurrentDerating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last operating time: ähnelt.
        /// </summary>
        public static string TXS_SummaryOperatingTime {
            get {
                return ResourceManager.GetString("TXS_SummaryOperatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out closed if ähnelt.
        /// </summary>
        public static string TXS_SummaryOutClosedIf {
            get {
                return ResourceManager.GetString("TXS_SummaryOutClosedIf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out digital precondition ähnelt.
        /// </summary>
        public static string TXS_SummaryOutDigitalPrecondition {
            get {
                return ResourceManager.GetString("TXS_SummaryOutDigitalPrecondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out high if ähnelt.
        /// </summary>
        public static string TXS_SummaryOutHighIf {
            get {
                return ResourceManager.GetString("TXS_SummaryOutHighIf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out low if ähnelt.
        /// </summary>
        public static string TXS_SummaryOutLowIf {
            get {
                return ResourceManager.GetString("TXS_SummaryOutLowIf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Out open if ähnelt.
        /// </summary>
        public static string TXS_SummaryOutOpenIf {
            get {
                return ResourceManager.GetString("TXS_SummaryOutOpenIf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Uout: ähnelt.
        /// </summary>
        public static string TXS_SummaryOutputVoltage {
            get {
                return ResourceManager.GetString("TXS_SummaryOutputVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parallel mode: ähnelt.
        /// </summary>
        public static string TXS_SummaryParallelMode {
            get {
                return ResourceManager.GetString("TXS_SummaryParallelMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die selective fuses: ähnelt.
        /// </summary>
        public static string TXS_SummarySelectiveFuses {
            get {
                return ResourceManager.GetString("TXS_SummarySelectiveFuses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Static boost: ähnelt.
        /// </summary>
        public static string TXS_SummaryStaticBoost {
            get {
                return ResourceManager.GetString("TXS_SummaryStaticBoost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die U/I characteristic: ähnelt.
        /// </summary>
        public static string TXS_SummaryUICharacteristic {
            get {
                return ResourceManager.GetString("TXS_SummaryUICharacteristic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown characteristic ähnelt.
        /// </summary>
        public static string TXS_SummaryUnknownCharacteristic {
            get {
                return ResourceManager.GetString("TXS_SummaryUnknownCharacteristic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voltage drop: ähnelt.
        /// </summary>
        public static string TXS_SummaryVoltageDrop {
            get {
                return ResourceManager.GetString("TXS_SummaryVoltageDrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die °C ähnelt.
        /// </summary>
        public static string TXS_Temp {
            get {
                return ResourceManager.GetString("TXS_Temp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die s ähnelt.
        /// </summary>
        public static string TXS_Time {
            get {
                return ResourceManager.GetString("TXS_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Total Operating Time: ähnelt.
        /// </summary>
        public static string TXS_TotalOperatingTime {
            get {
                return ResourceManager.GetString("TXS_TotalOperatingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die U/I characteristics ähnelt.
        /// </summary>
        public static string TXS_UICharacteristics {
            get {
                return ResourceManager.GetString("TXS_UICharacteristics", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UIN ähnelt.
        /// </summary>
        internal static string TXS_UIn {
            get {
                return ResourceManager.GetString("TXS_UIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Input Voltage OK ähnelt.
        /// </summary>
        public static string TXS_UInOK {
            get {
                return ResourceManager.GetString("TXS_UInOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D h ähnelt.
        /// </summary>
        public static string TXS_UnitOperatingTime {
            get {
                return ResourceManager.GetString("TXS_UnitOperatingTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unknown ähnelt.
        /// </summary>
        public static string TXS_Unknown {
            get {
                return ResourceManager.GetString("TXS_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unknown parameter in configuration file ähnelt.
        /// </summary>
        public static string TXS_UnknownParameter {
            get {
                return ResourceManager.GetString("TXS_UnknownParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOUT ähnelt.
        /// </summary>
        public static string TXS_UOut {
            get {
                return ResourceManager.GetString("TXS_UOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Overvoltage protection activated ähnelt.
        /// </summary>
        public static string TXS_UOutOVP {
            get {
                return ResourceManager.GetString("TXS_UOutOVP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter for Output Voltage OVP is Function. ähnelt.
        /// </summary>
        public static string TXS_UoutOVPText {
            get {
                return ResourceManager.GetString("TXS_UoutOVPText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;{0}&apos; has to be in the range {1} - {2} ähnelt.
        /// </summary>
        public static string TXS_ValueBetween {
            get {
                return ResourceManager.GetString("TXS_ValueBetween", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;{0}&apos; has to be filled ähnelt.
        /// </summary>
        public static string TXS_ValueEmpty {
            get {
                return ResourceManager.GetString("TXS_ValueEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;{0}&apos; has to be a number ähnelt.
        /// </summary>
        public static string TXS_ValueNumeric {
            get {
                return ResourceManager.GetString("TXS_ValueNumeric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voltage drop ähnelt.
        /// </summary>
        public static string TXS_VoltageDrop {
            get {
                return ResourceManager.GetString("TXS_VoltageDrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Week ähnelt.
        /// </summary>
        public static string TXS_Week {
            get {
                return ResourceManager.GetString("TXS_Week", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Write ähnelt.
        /// </summary>
        public static string TXS_Writing {
            get {
                return ResourceManager.GetString("TXS_Writing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Write protection disabled ähnelt.
        /// </summary>
        public static string TXS_WritProtectionDisabled {
            get {
                return ResourceManager.GetString("TXS_WritProtectionDisabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Write protection enabled ähnelt.
        /// </summary>
        public static string TXS_WritProtectionEnabled {
            get {
                return ResourceManager.GetString("TXS_WritProtectionEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ampere ähnelt.
        /// </summary>
        internal static string TXT_Ampere {
            get {
                return ResourceManager.GetString("TXT_Ampere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analog start-value must not be bigger than analog end-value ähnelt.
        /// </summary>
        public static string TXT_AnalogStartGTEnd {
            get {
                return ResourceManager.GetString("TXT_AnalogStartGTEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The description must not be empty ähnelt.
        /// </summary>
        public static string TXT_DeviceInvalid {
            get {
                return ResourceManager.GetString("TXT_DeviceInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Device not found ähnelt.
        /// </summary>
        public static string TXT_DeviceNotFound {
            get {
                return ResourceManager.GetString("TXT_DeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NFC is disabled. Please enable NFC (see chapter &apos;Faults and troubleshooting&apos; in the manual). ähnelt.
        /// </summary>
        public static string TXT_ErrNfcDisabled {
            get {
                return ResourceManager.GetString("TXT_ErrNfcDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The connected NFC device is not supported. Please only use the manufacturer&apos;s NU-Adapter. ähnelt.
        /// </summary>
        public static string TXT_ErrNfcNotSupported {
            get {
                return ResourceManager.GetString("TXT_ErrNfcNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hour ähnelt.
        /// </summary>
        public static string TXT_Hour {
            get {
                return ResourceManager.GetString("TXT_Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die h ähnelt.
        /// </summary>
        public static string TXT_HourAbbreviation {
            get {
                return ResourceManager.GetString("TXT_HourAbbreviation", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The value must not contain &apos;{0}&apos; ähnelt.
        /// </summary>
        public static string TXT_IllegalChar {
            get {
                return ResourceManager.GetString("TXT_IllegalChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Illegal character in the description string. Not saved ähnelt.
        /// </summary>
        internal static string TXT_IllegalCharDeviceDesc {
            get {
                return ResourceManager.GetString("TXT_IllegalCharDeviceDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Invalid OR configuration detected ähnelt.
        /// </summary>
        internal static string TXT_InvalidORDetected {
            get {
                return ResourceManager.GetString("TXT_InvalidORDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Output can´t be connected in parallel if UIN are different ähnelt.
        /// </summary>
        public static string TXT_IOutPoutCannotConnect {
            get {
                return ResourceManager.GetString("TXT_IOutPoutCannotConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No device connected ähnelt.
        /// </summary>
        public static string TXT_NoQuint4Device {
            get {
                return ResourceManager.GetString("TXT_NoQuint4Device", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The device parameters are corrupt. Please check if the device is operable or contact the manufacturer ähnelt.
        /// </summary>
        public static string TXT_ParametersChecksumError {
            get {
                return ResourceManager.GetString("TXT_ParametersChecksumError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please enter the password for editing. ähnelt.
        /// </summary>
        public static string TXT_PasswordEnter {
            get {
                return ResourceManager.GetString("TXT_PasswordEnter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Please enter the new password twice for confirmation. ähnelt.
        /// </summary>
        public static string TXT_PasswordEnterCommit {
            get {
                return ResourceManager.GetString("TXT_PasswordEnterCommit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Password must be between 4 and 20 characters ähnelt.
        /// </summary>
        public static string TXT_PasswordLen {
            get {
                return ResourceManager.GetString("TXT_PasswordLen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The password isn´t equal with the confirmation ähnelt.
        /// </summary>
        public static string TXT_PasswordNotEqual {
            get {
                return ResourceManager.GetString("TXT_PasswordNotEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The reading and writing of this device is password-protected. ähnelt.
        /// </summary>
        public static string TXT_PasswordProtected {
            get {
                return ResourceManager.GetString("TXT_PasswordProtected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die For access to the password-protected device, a user name and password are requested by the browser. These credentials correspond to the Windows user name and Windows password. Please enter these data. ähnelt.
        /// </summary>
        public static string TXT_PasswordProtectedUseWindows {
            get {
                return ResourceManager.GetString("TXT_PasswordProtectedUseWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die A wrong password entered. ähnelt.
        /// </summary>
        public static string TXT_PasswordWrong {
            get {
                return ResourceManager.GetString("TXT_PasswordWrong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Phase ähnelt.
        /// </summary>
        internal static string TXT_Phase {
            get {
                return ResourceManager.GetString("TXT_Phase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Power on the device and place the NFC reader on the coil ähnelt.
        /// </summary>
        public static string TXT_PowerOnDevice {
            get {
                return ResourceManager.GetString("TXT_PowerOnDevice", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Output is already connected in parallel ähnelt.
        /// </summary>
        public static string TXT_SameValueConnected {
            get {
                return ResourceManager.GetString("TXT_SameValueConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Please place the NFC adapter on the device. ähnelt.
        /// </summary>
        public static string TXT_SearchNFC {
            get {
                return ResourceManager.GetString("TXT_SearchNFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warning ähnelt.
        /// </summary>
        public static string TXT_SignalWarn {
            get {
                return ResourceManager.GetString("TXT_SignalWarn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter loaded from factory settings. ähnelt.
        /// </summary>
        internal static string TXT_Start_NewConfig {
            get {
                return ResourceManager.GetString("TXT_Start_NewConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter loaded from configuration file ähnelt.
        /// </summary>
        internal static string TXT_Start_OpenConfig {
            get {
                return ResourceManager.GetString("TXT_Start_OpenConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameter loaded from device. ähnelt.
        /// </summary>
        internal static string TXT_Start_Read {
            get {
                return ResourceManager.GetString("TXT_Start_Read", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unexpected value in order key -&gt; Function invalid ähnelt.
        /// </summary>
        internal static string TXT_UnexpectedValueInOrderKey {
            get {
                return ResourceManager.GetString("TXT_UnexpectedValueInOrderKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volt ähnelt.
        /// </summary>
        internal static string TXT_Volt {
            get {
                return ResourceManager.GetString("TXT_Volt", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Connected device is no Quint4 device ähnelt.
        /// </summary>
        public static string TXT_WrongDeviceType {
            get {
                return ResourceManager.GetString("TXT_WrongDeviceType", resourceCulture);
            }
        }
    }
}
