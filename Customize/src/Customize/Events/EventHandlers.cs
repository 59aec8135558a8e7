/*
 * Declares the delegate types for the customization events, each taking a sender and an
 * event-argument object. Several share an argument type: the accelerator delegates use
 * AcceleratorChangeEventArgs, the menu item ones MenuItemEventArgs, and the context menu ones
 * ContextMenuEventArgs. So one handler method can be bound to any delegate of its group.
 */
using System;

namespace Customize.Events
{
    #region LoadAccelerators
    public delegate void LoadAcceleratorsHandler(Object sender, LoadAcceleratorsEventArgs args);
    #endregion

    #region LoadCommands
    public delegate void LoadCommandsHandler(Object sender, LoadCommandsEventArgs args);
    #endregion

    #region AcceleratorChanged
    /// <summary>
    /// Same signature as the Ctrl, Shift, Alt and HotKey delegates below. Matching signatures still
    /// make distinct delegate types, so an instance of one cannot be assigned to another without
    /// wrapping.
    /// </summary>
    public delegate void AcceleratorChangeHandler(Object sender, AcceleratorChangeEventArgs args);
    #endregion

    #region AcceleratorCtrl
    public delegate void AcceleratorCtrlChangeHandler(Object sender, AcceleratorChangeEventArgs args);
    #endregion

    #region AcceleratorShift
    public delegate void AcceleratorShiftChangeHandler(Object sender, AcceleratorChangeEventArgs args);
    #endregion

    #region AcceleratorAlt
    public delegate void AcceleratorAltChangeHandler(Object sender, AcceleratorChangeEventArgs args);
    #endregion

    #region AcceleratorHotKey
    public delegate void AcceleratorHotKeyChangeHandler(Object sender, AcceleratorChangeEventArgs args);
    #endregion

    #region AddMenuItem
    /// <summary>
    /// Shares MenuItemEventArgs with the select, deselect, change, icon and remove delegates, so
    /// the args alone do not tell which action occurred.
    /// </summary>
    public delegate void AddMenuItemHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region DeselectMenuItem
    public delegate void DeselectMenuItemHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region SelectMenuItem
    public delegate void SelectMenuItemHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region ContextMenu
    /// <summary>
    /// Shares ContextMenuEventArgs with the show and hide delegates below.
    /// </summary>
    public delegate void ContextMenuChangeHandler(Object sender, ContextMenuEventArgs args);
    #endregion

    #region MenuItemChanged
    public delegate void MenuItemChangedHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region MenuItemIconChange
    public delegate void MenuItemIconChangeHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region RemoveMenuItem
    public delegate void RemoveMenuItemHandler(Object sender, MenuItemEventArgs args);
    #endregion

    #region ShowContextMenu
    public delegate void ShowContextMenuHandler(Object sender, ContextMenuEventArgs args);
    #endregion

    #region HideContextMenu
    public delegate void HideContextMenuHandler(Object sender, ContextMenuEventArgs args);
    #endregion

    #region LoadMenuRefs
    public delegate void LoadMenuRefsHandler(Object sender, LoadMenuRefsEventArgs args);
    #endregion

    #region GenericWindow
    /// <summary>
    /// The argument holds the window typed as object, so subscribers must cast it.
    /// </summary>
    public delegate void GenericWindowHandler(object sender, GenericWindowEventArgs args);
    #endregion

    #region Error
    /// <summary>
    /// ErrorEventArgs here is the Customize.Events class carrying an exception and a message.
    /// </summary>
    public delegate void ErrorHandler(object sender, ErrorEventArgs args);
    #endregion

    #region LoadModalities
    /// <summary>
    /// Subscribers receive the Modality list through LoadModalitiesEventArgs.Modalities.
    /// </summary>
    public delegate void LoadModalitiesHandler(Object sender, LoadModalitiesEventArgs args);
    #endregion

    #region LoadSettings
    public delegate void LoadSettingsHandler(Object sender, LoadSettingsEventArgs args);
    #endregion
}
