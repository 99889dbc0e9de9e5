using App_ConsoleDx.Components.Abstract;

namespace App_ConsoleDx.Shared
{
    /// <summary>
    /// Defines types of objects there are in the Daltatix cosmos
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// These numbers may be stored or compared elsewhere, so existing values must not be
        /// renumbered.
        /// </summary>
        Folder = 0,
        Store = 1,
        Category = 2,
        Item = 3,
        Permission = 4,
        Menu = 5
    }

    /// <summary>
    /// Used as a interface as part of the SubEditHandler-> IEditModel, which allows the implementation of the SubEdiitHandler to use generic methods for both Menu and Item
    /// </summary>
    public interface IEditModel
    {
        /// <summary>
        /// Returns the component hosting the edit, so handlers can work with both Menu and Item.
        /// </summary>
        LocalizedComponent GetHostComponent();
        /// <summary>
        /// Tells whether the given member needs validation in the current edit.
        /// </summary>
        bool IsValidationNeeded(string memberName);
    }
}
