namespace UpdUUCS.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UpdUUCS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このクラスを使用して、すべてのリソース検索に対して現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        
        internal static string MsgUUCCommonBackupFailed {
            get {
                return ResourceManager.GetString("MsgUUCCommonBackupFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCCommonFileNotFound {
            get {
                return ResourceManager.GetString("MsgUUCCommonFileNotFound", resourceCulture);
            }
        }
        
        internal static string MsgUUCCommonFormatFailed {
            get {
                return ResourceManager.GetString("MsgUUCCommonFormatFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCCommonUpdateConfirm {
            get {
                return ResourceManager.GetString("MsgUUCCommonUpdateConfirm", resourceCulture);
            }
        }
        
        internal static string MsgUUCCommonUpdateFailed {
            get {
                return ResourceManager.GetString("MsgUUCCommonUpdateFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCCommonUpdateSuccess {
            get {
                return ResourceManager.GetString("MsgUUCCommonUpdateSuccess", resourceCulture);
            }
        }
        
        internal static string MsgUUCFolderNotFound {
            get {
                return ResourceManager.GetString("MsgUUCFolderNotFound", resourceCulture);
            }
        }
        
        internal static string MsgUUCLibFolderNotFound {
            get {
                return ResourceManager.GetString("MsgUUCLibFolderNotFound", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryBackupFailed {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryBackupFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryDelteFailed {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryDelteFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryDownloadFailed {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryDownloadFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryGitNotFound {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryGitNotFound", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryUpdateComplete {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryUpdateComplete", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryUpdateConfirm {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryUpdateConfirm", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryUpdateFailed {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryUpdateFailed", resourceCulture);
            }
        }
        
        internal static string MsgUUCSkillLibraryUpdateNotRequired {
            get {
                return ResourceManager.GetString("MsgUUCSkillLibraryUpdateNotRequired", resourceCulture);
            }
        }
    }
}
