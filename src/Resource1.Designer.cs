namespace TSP100III_NetworkConfiguration {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder という
    // ツールが ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1() {
        }
        
        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TSP100III_NetworkConfiguration.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   ローカライズされた applyConfirmString と一致する文字列を検索します。
        /// </summary>
        internal static string applyConfirmString {
            get {
                return ResourceManager.GetString("applyConfirmString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた bluetoothCompleteMessageString.
        /// </summary>
        internal static string bluetoothCompleteMessageString {
            get {
                return ResourceManager.GetString("bluetoothCompleteMessageString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた bluetoothDeviceNameInfoString.
        /// </summary>
        internal static string bluetoothDeviceNameInfoString {
            get {
                return ResourceManager.GetString("bluetoothDeviceNameInfoString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた bluetoothDeviceNameToolTipString.
        /// </summary>
        internal static string bluetoothDeviceNameToolTipString {
            get {
                return ResourceManager.GetString("bluetoothDeviceNameToolTipString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた bluetoothPairingPermissionMessage1String.
        /// </summary>
        internal static string bluetoothPairingPermissionMessage1String {
            get {
                return ResourceManager.GetString("bluetoothPairingPermissionMessage1String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた bluetoothPairingPermissionMessage2String.
        /// </summary>
        internal static string bluetoothPairingPermissionMessage2String {
            get {
                return ResourceManager.GetString("bluetoothPairingPermissionMessage2String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた completeApplyConfigurationString と一致する文字列を検索します。
        /// </summary>
        internal static string completeApplyConfigurationString {
            get {
                return ResourceManager.GetString("completeApplyConfigurationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた completeCaptionString と一致する文字列を検索します。
        /// </summary>
        internal static string completeCaptionString {
            get {
                return ResourceManager.GetString("completeCaptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた completeCheckConnectionString と一致する文字列を検索します。
        /// </summary>
        internal static string completeCheckConnectionString {
            get {
                return ResourceManager.GetString("completeCheckConnectionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた completeInitializeConfigurationString と一致する文字列を検索します。
        /// </summary>
        internal static string completeInitializeConfigurationString {
            get {
                return ResourceManager.GetString("completeInitializeConfigurationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた completePrinterQueueSetupString と一致する文字列を検索します。
        /// </summary>
        internal static string completePrinterQueueSetupString {
            get {
                return ResourceManager.GetString("completePrinterQueueSetupString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた confirmCaptionString と一致する文字列を検索します。
        /// </summary>
        internal static string confirmCaptionString {
            get {
                return ResourceManager.GetString("confirmCaptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた dhcpEnabledConfirmString と一致する文字列を検索します。
        /// </summary>
        internal static string dhcpEnabledConfirmString {
            get {
                return ResourceManager.GetString("dhcpEnabledConfirmString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた existAlreadyTemporaryIpAddressString と一致する文字列を検索します。
        /// </summary>
        internal static string existAlreadyTemporaryIpAddressString {
            get {
                return ResourceManager.GetString("existAlreadyTemporaryIpAddressString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedApplyConfigurationString と一致する文字列を検索します。
        /// </summary>
        internal static string failedApplyConfigurationString {
            get {
                return ResourceManager.GetString("failedApplyConfigurationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedCaptionString と一致する文字列を検索します。
        /// </summary>
        internal static string failedCaptionString {
            get {
                return ResourceManager.GetString("failedCaptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedCheckConnectionString と一致する文字列を検索します。
        /// </summary>
        internal static string failedCheckConnectionString {
            get {
                return ResourceManager.GetString("failedCheckConnectionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedCreatePortString と一致する文字列を検索します。
        /// </summary>
        internal static string failedCreatePortString {
            get {
                return ResourceManager.GetString("failedCreatePortString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedCreatePrinterQueueString と一致する文字列を検索します。
        /// </summary>
        internal static string failedCreatePrinterQueueString {
            get {
                return ResourceManager.GetString("failedCreatePrinterQueueString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedInitializeConfigurationString と一致する文字列を検索します。
        /// </summary>
        internal static string failedInitializeConfigurationString {
            get {
                return ResourceManager.GetString("failedInitializeConfigurationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedReadConfigurationString と一致する文字列を検索します。
        /// </summary>
        internal static string failedReadConfigurationString {
            get {
                return ResourceManager.GetString("failedReadConfigurationString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedTemporaryIpAddressString と一致する文字列を検索します。
        /// </summary>
        internal static string failedTemporaryIpAddressString {
            get {
                return ResourceManager.GetString("failedTemporaryIpAddressString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた failedUsedPortMessageString と一致する文字列を検索します。
        /// </summary>
        internal static string failedUsedPortMessageString {
            get {
                return ResourceManager.GetString("failedUsedPortMessageString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた initializeConfirmString と一致する文字列を検索します。
        /// </summary>
        internal static string initializeConfirmString {
            get {
                return ResourceManager.GetString("initializeConfirmString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ipAddressObtainString と一致する文字列を検索します。
        /// </summary>
        internal static string ipAddressObtainString {
            get {
                return ResourceManager.GetString("ipAddressObtainString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた ipAddressString と一致する文字列を検索します。
        /// </summary>
        internal static string ipAddressString {
            get {
                return ResourceManager.GetString("ipAddressString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた launchConfigurationMassageString と一致する文字列を検索します。
        /// </summary>
        internal static string launchConfigurationMassageString {
            get {
                return ResourceManager.GetString("launchConfigurationMassageString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた macAddressString と一致する文字列を検索します。
        /// </summary>
        internal static string macAddressString {
            get {
                return ResourceManager.GetString("macAddressString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた modelDescriptionString と一致する文字列を検索します。
        /// </summary>
        internal static string modelDescriptionString {
            get {
                return ResourceManager.GetString("modelDescriptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_Cant_GoTo_NetworkConfigurationSite と一致する文字列を検索します。
        /// </summary>
        internal static string String_Cant_GoTo_NetworkConfigurationSite {
            get {
                return ResourceManager.GetString("String_Cant_GoTo_NetworkConfigurationSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_existAlreadyIpAddress_1 と一致する文字列を検索します。
        /// </summary>
        internal static string String_existAlreadyIpAddress_1 {
            get {
                return ResourceManager.GetString("String_existAlreadyIpAddress_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_existAlreadyIpAddress_2 と一致する文字列を検索します。
        /// </summary>
        internal static string String_existAlreadyIpAddress_2 {
            get {
                return ResourceManager.GetString("String_existAlreadyIpAddress_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_Failure と一致する文字列を検索します。
        /// </summary>
        internal static string String_Failure {
            get {
                return ResourceManager.GetString("String_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_GoTo_NetworkConfigurationSite と一致する文字列を検索します。
        /// </summary>
        internal static string String_GoTo_NetworkConfigurationSite {
            get {
                return ResourceManager.GetString("String_GoTo_NetworkConfigurationSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_GoTo_PrinterTelnetForm と一致する文字列を検索します。
        /// </summary>
        internal static string String_GoTo_PrinterTelnetForm {
            get {
                return ResourceManager.GetString("String_GoTo_PrinterTelnetForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_TemporaryIPAddress_Failure と一致する文字列を検索します。
        /// </summary>
        internal static string String_TemporaryIPAddress_Failure {
            get {
                return ResourceManager.GetString("String_TemporaryIPAddress_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_TemporaryIPAddressInput と一致する文字列を検索します。
        /// </summary>
        internal static string String_TemporaryIPAddressInput {
            get {
                return ResourceManager.GetString("String_TemporaryIPAddressInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_TemporaryIPAddressInput_Extension_Title と一致する文字列を検索します。
        /// </summary>
        internal static string String_TemporaryIPAddressInput_Extension_Title {
            get {
                return ResourceManager.GetString("String_TemporaryIPAddressInput_Extension_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた String_Title_Set_IP と一致する文字列を検索します。
        /// </summary>
        internal static string String_Title_Set_IP {
            get {
                return ResourceManager.GetString("String_Title_Set_IP", resourceCulture);
            }
        }
    }
}
