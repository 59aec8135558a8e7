namespace ConfigGUICommon.res.localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ConfigGUICommon.res.localization.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string Error_AccessingServer {
            get {
                return ResourceManager.GetString("Error_AccessingServer", resourceCulture);
            }
        }
        
        internal static string Error_AlreadyMenuNamed {
            get {
                return ResourceManager.GetString("Error_AlreadyMenuNamed", resourceCulture);
            }
        }
        
        internal static string Error_CouldNotFindcommonAppResources {
            get {
                return ResourceManager.GetString("Error_CouldNotFindcommonAppResources", resourceCulture);
            }
        }
        
        internal static string Error_CouldNotLoad {
            get {
                return ResourceManager.GetString("Error_CouldNotLoad", resourceCulture);
            }
        }
        
        internal static string Error_DeletingMenu {
            get {
                return ResourceManager.GetString("Error_DeletingMenu", resourceCulture);
            }
        }
        
        internal static string Error_ImportingPublicMenu {
            get {
                return ResourceManager.GetString("Error_ImportingPublicMenu", resourceCulture);
            }
        }
        
        internal static string Error_Initializing {
            get {
                return ResourceManager.GetString("Error_Initializing", resourceCulture);
            }
        }
        
        internal static string Error_InitializingPreview {
            get {
                return ResourceManager.GetString("Error_InitializingPreview", resourceCulture);
            }
        }
        
        internal static string Error_LoadingAccelerators {
            get {
                return ResourceManager.GetString("Error_LoadingAccelerators", resourceCulture);
            }
        }
        
        internal static string Error_LoadingCommands {
            get {
                return ResourceManager.GetString("Error_LoadingCommands", resourceCulture);
            }
        }
        
        internal static string Error_LoadingContextMenuCommands {
            get {
                return ResourceManager.GetString("Error_LoadingContextMenuCommands", resourceCulture);
            }
        }
        
        internal static string Error_LoadingIcons {
            get {
                return ResourceManager.GetString("Error_LoadingIcons", resourceCulture);
            }
        }
        
        internal static string Error_LoadingMenu {
            get {
                return ResourceManager.GetString("Error_LoadingMenu", resourceCulture);
            }
        }
        
        internal static string Error_LoadingModalities {
            get {
                return ResourceManager.GetString("Error_LoadingModalities", resourceCulture);
            }
        }
        
        internal static string Error_LoadingPreferences {
            get {
                return ResourceManager.GetString("Error_LoadingPreferences", resourceCulture);
            }
        }
        
        internal static string Error_LoadingPrivateMenuReferences {
            get {
                return ResourceManager.GetString("Error_LoadingPrivateMenuReferences", resourceCulture);
            }
        }
        
        internal static string Error_LoadingPrivateMenus {
            get {
                return ResourceManager.GetString("Error_LoadingPrivateMenus", resourceCulture);
            }
        }
        
        internal static string Error_LoadingPublicMenuReferences {
            get {
                return ResourceManager.GetString("Error_LoadingPublicMenuReferences", resourceCulture);
            }
        }
        
        internal static string Error_LoadingPublicMenus {
            get {
                return ResourceManager.GetString("Error_LoadingPublicMenus", resourceCulture);
            }
        }
        
        internal static string Error_LoadingShortcuts {
            get {
                return ResourceManager.GetString("Error_LoadingShortcuts", resourceCulture);
            }
        }
        
        internal static string Error_LoadingSkins {
            get {
                return ResourceManager.GetString("Error_LoadingSkins", resourceCulture);
            }
        }
        
        internal static string Error_Localization {
            get {
                return ResourceManager.GetString("Error_Localization", resourceCulture);
            }
        }
        
        internal static string Error_MaximumOf {
            get {
                return ResourceManager.GetString("Error_MaximumOf", resourceCulture);
            }
        }
        
        internal static string Error_MenuNameRequired {
            get {
                return ResourceManager.GetString("Error_MenuNameRequired", resourceCulture);
            }
        }
        
        internal static string Error_MenusCanBeSaved {
            get {
                return ResourceManager.GetString("Error_MenusCanBeSaved", resourceCulture);
            }
        }
        
        internal static string Error_MustContainOneMenuItem {
            get {
                return ResourceManager.GetString("Error_MustContainOneMenuItem", resourceCulture);
            }
        }
        
        internal static string Error_SavingMenu {
            get {
                return ResourceManager.GetString("Error_SavingMenu", resourceCulture);
            }
        }
        
        internal static string Error_SavingPreferences {
            get {
                return ResourceManager.GetString("Error_SavingPreferences", resourceCulture);
            }
        }
        
        internal static string Error_SavingShortcuts {
            get {
                return ResourceManager.GetString("Error_SavingShortcuts", resourceCulture);
            }
        }
        
        internal static string Error_Version3_5 {
            get {
                return ResourceManager.GetString("Error_Version3.5", resourceCulture);
            }
        }
        
        internal static string HotKey_None {
            get {
                return ResourceManager.GetString("HotKey_None", resourceCulture);
            }
        }
        
        internal static string Text_0 {
            get {
                return ResourceManager.GetString("Text_0", resourceCulture);
            }
        }
        
        internal static string Text_1 {
            get {
                return ResourceManager.GetString("Text_1", resourceCulture);
            }
        }
        
        internal static string Text_10 {
            get {
                return ResourceManager.GetString("Text_10", resourceCulture);
            }
        }
        
        internal static string Text_11 {
            get {
                return ResourceManager.GetString("Text_11", resourceCulture);
            }
        }
        
        internal static string Text_12 {
            get {
                return ResourceManager.GetString("Text_12", resourceCulture);
            }
        }
        
        internal static string Text_13 {
            get {
                return ResourceManager.GetString("Text_13", resourceCulture);
            }
        }
        
        internal static string Text_14 {
            get {
                return ResourceManager.GetString("Text_14", resourceCulture);
            }
        }
        
        internal static string Text_15 {
            get {
                return ResourceManager.GetString("Text_15", resourceCulture);
            }
        }
        
        internal static string Text_16 {
            get {
                return ResourceManager.GetString("Text_16", resourceCulture);
            }
        }
        
        internal static string Text_2 {
            get {
                return ResourceManager.GetString("Text_2", resourceCulture);
            }
        }
        
        internal static string Text_3 {
            get {
                return ResourceManager.GetString("Text_3", resourceCulture);
            }
        }
        
        internal static string Text_4 {
            get {
                return ResourceManager.GetString("Text_4", resourceCulture);
            }
        }
        
        internal static string Text_5 {
            get {
                return ResourceManager.GetString("Text_5", resourceCulture);
            }
        }
        
        internal static string Text_6 {
            get {
                return ResourceManager.GetString("Text_6", resourceCulture);
            }
        }
        
        internal static string Text_7 {
            get {
                return ResourceManager.GetString("Text_7", resourceCulture);
            }
        }
        
        internal static string Text_8 {
            get {
                return ResourceManager.GetString("Text_8", resourceCulture);
            }
        }
        
        internal static string Text_9 {
            get {
                return ResourceManager.GetString("Text_9", resourceCulture);
            }
        }
        
        internal static string Text_Add {
            get {
                return ResourceManager.GetString("Text_Add", resourceCulture);
            }
        }
        
        internal static string Text_Admin {
            get {
                return ResourceManager.GetString("Text_Admin", resourceCulture);
            }
        }
        
        internal static string Text_Alt {
            get {
                return ResourceManager.GetString("Text_Alt", resourceCulture);
            }
        }
        
        internal static string Text_Cancel {
            get {
                return ResourceManager.GetString("Text_Cancel", resourceCulture);
            }
        }
        
        internal static string Text_Columns {
            get {
                return ResourceManager.GetString("Text_Columns", resourceCulture);
            }
        }
        
        internal static string Text_Commands {
            get {
                return ResourceManager.GetString("Text_Commands", resourceCulture);
            }
        }
        
        internal static string Text_ConfirmDelete {
            get {
                return ResourceManager.GetString("Text_ConfirmDelete", resourceCulture);
            }
        }
        
        internal static string Text_ConfirmExit {
            get {
                return ResourceManager.GetString("Text_ConfirmExit", resourceCulture);
            }
        }
        
        internal static string Text_ConfirmNew {
            get {
                return ResourceManager.GetString("Text_ConfirmNew", resourceCulture);
            }
        }
        
        internal static string Text_ConfirmOpen {
            get {
                return ResourceManager.GetString("Text_ConfirmOpen", resourceCulture);
            }
        }
        
        internal static string Text_ContextMenu {
            get {
                return ResourceManager.GetString("Text_ContextMenu", resourceCulture);
            }
        }
        
        internal static string Text_Ctrl {
            get {
                return ResourceManager.GetString("Text_Ctrl", resourceCulture);
            }
        }
        
        internal static string Text_Default {
            get {
                return ResourceManager.GetString("Text_Default", resourceCulture);
            }
        }
        
        internal static string Text_Delete {
            get {
                return ResourceManager.GetString("Text_Delete", resourceCulture);
            }
        }
        
        internal static string Text_Discard {
            get {
                return ResourceManager.GetString("Text_Discard", resourceCulture);
            }
        }
        
        internal static string Text_Down {
            get {
                return ResourceManager.GetString("Text_Down", resourceCulture);
            }
        }
        
        internal static string Text_Edit {
            get {
                return ResourceManager.GetString("Text_Edit", resourceCulture);
            }
        }
        
        internal static string Text_Error {
            get {
                return ResourceManager.GetString("Text_Error", resourceCulture);
            }
        }
        
        internal static string Text_File {
            get {
                return ResourceManager.GetString("Text_File", resourceCulture);
            }
        }
        
        internal static string Text_FontSize {
            get {
                return ResourceManager.GetString("Text_FontSize", resourceCulture);
            }
        }
        
        internal static string Text_Freq_Rec_ToolTip {
            get {
                return ResourceManager.GetString("Text_Freq_Rec_ToolTip", resourceCulture);
            }
        }
        
        internal static string Text_FrequentlyUsed {
            get {
                return ResourceManager.GetString("Text_FrequentlyUsed", resourceCulture);
            }
        }
        
        internal static string Text_HotKey {
            get {
                return ResourceManager.GetString("Text_HotKey", resourceCulture);
            }
        }
        
        internal static string Text_ID {
            get {
                return ResourceManager.GetString("Text_ID", resourceCulture);
            }
        }
        
        internal static string Text_Import {
            get {
                return ResourceManager.GetString("Text_Import", resourceCulture);
            }
        }
        
        internal static string Text_LoadingShortcuts {
            get {
                return ResourceManager.GetString("Text_LoadingShortcuts", resourceCulture);
            }
        }
        
        internal static string Text_MenuItem {
            get {
                return ResourceManager.GetString("Text_MenuItem", resourceCulture);
            }
        }
        
        internal static string Text_Name {
            get {
                return ResourceManager.GetString("Text_Name", resourceCulture);
            }
        }
        
        internal static string Text_New {
            get {
                return ResourceManager.GetString("Text_New", resourceCulture);
            }
        }
        
        internal static string Text_No {
            get {
                return ResourceManager.GetString("Text_No", resourceCulture);
            }
        }
        
        internal static string Text_Ok {
            get {
                return ResourceManager.GetString("Text_Ok", resourceCulture);
            }
        }
        
        internal static string Text_Open {
            get {
                return ResourceManager.GetString("Text_Open", resourceCulture);
            }
        }
        
        internal static string Text_Preferences {
            get {
                return ResourceManager.GetString("Text_Preferences", resourceCulture);
            }
        }
        
        internal static string Text_PrivateContextMenus {
            get {
                return ResourceManager.GetString("Text_PrivateContextMenus", resourceCulture);
            }
        }
        
        internal static string Text_Public {
            get {
                return ResourceManager.GetString("Text_Public", resourceCulture);
            }
        }
        
        internal static string Text_PublicContextMenus {
            get {
                return ResourceManager.GetString("Text_PublicContextMenus", resourceCulture);
            }
        }
        
        internal static string Text_RecentlyUsed {
            get {
                return ResourceManager.GetString("Text_RecentlyUsed", resourceCulture);
            }
        }
        
        internal static string Text_Redundancy {
            get {
                return ResourceManager.GetString("Text_Redundancy", resourceCulture);
            }
        }
        
        internal static string Text_Remove {
            get {
                return ResourceManager.GetString("Text_Remove", resourceCulture);
            }
        }
        
        internal static string Text_Save {
            get {
                return ResourceManager.GetString("Text_Save", resourceCulture);
            }
        }
        
        internal static string Text_SaveAs {
            get {
                return ResourceManager.GetString("Text_SaveAs", resourceCulture);
            }
        }
        
        internal static string Text_SavingPreferences {
            get {
                return ResourceManager.GetString("Text_SavingPreferences", resourceCulture);
            }
        }
        
        internal static string Text_SavingShortcuts {
            get {
                return ResourceManager.GetString("Text_SavingShortcuts", resourceCulture);
            }
        }
        
        internal static string Text_Separator {
            get {
                return ResourceManager.GetString("Text_Separator", resourceCulture);
            }
        }
        
        internal static string Text_Shift {
            get {
                return ResourceManager.GetString("Text_Shift", resourceCulture);
            }
        }
        
        internal static string Text_Shortcut {
            get {
                return ResourceManager.GetString("Text_Shortcut", resourceCulture);
            }
        }
        
        internal static string Text_ShortcutAlt {
            get {
                return ResourceManager.GetString("Text_ShortcutAlt", resourceCulture);
            }
        }
        
        internal static string Text_ShortcutCtrl {
            get {
                return ResourceManager.GetString("Text_ShortcutCtrl", resourceCulture);
            }
        }
        
        internal static string Text_Shortcuts {
            get {
                return ResourceManager.GetString("Text_Shortcuts", resourceCulture);
            }
        }
        
        internal static string Text_ShortcutShift {
            get {
                return ResourceManager.GetString("Text_ShortcutShift", resourceCulture);
            }
        }
        
        internal static string Text_ShowPreview {
            get {
                return ResourceManager.GetString("Text_ShowPreview", resourceCulture);
            }
        }
        
        internal static string Text_Skin {
            get {
                return ResourceManager.GetString("Text_Skin", resourceCulture);
            }
        }
        
        internal static string Text_SOPClass {
            get {
                return ResourceManager.GetString("Text_SOPClass", resourceCulture);
            }
        }
        
        internal static string Text_SynapseDesigner {
            get {
                return ResourceManager.GetString("Text_SynapseDesigner", resourceCulture);
            }
        }
        
        internal static string Text_Up {
            get {
                return ResourceManager.GetString("Text_Up", resourceCulture);
            }
        }
        
        internal static string Text_Yes {
            get {
                return ResourceManager.GetString("Text_Yes", resourceCulture);
            }
        }
        
        internal static string Warning_Delete {
            get {
                return ResourceManager.GetString("Warning_Delete", resourceCulture);
            }
        }
        
        internal static string Warning_ShortcutAlreadyUsedByCommand {
            get {
                return ResourceManager.GetString("Warning_ShortcutAlreadyUsedByCommand", resourceCulture);
            }
        }
        
        internal static string Warning_ShortcutAlreadyUsedByMenu {
            get {
                return ResourceManager.GetString("Warning_ShortcutAlreadyUsedByMenu", resourceCulture);
            }
        }
        
        internal static string Warning_UnsavedChangesCreate {
            get {
                return ResourceManager.GetString("Warning_UnsavedChangesCreate", resourceCulture);
            }
        }
        
        internal static string Warning_UnsavedChangesExit {
            get {
                return ResourceManager.GetString("Warning_UnsavedChangesExit", resourceCulture);
            }
        }
        
        internal static string Warning_UnsavedChangesOpen {
            get {
                return ResourceManager.GetString("Warning_UnsavedChangesOpen", resourceCulture);
            }
        }
    }
}
