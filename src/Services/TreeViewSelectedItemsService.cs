using App_ConsoleDx.Models.Misc;

namespace App_ConsoleDx.Services;

/// <summary>
/// Passes the selection of a script tree view on to the components that listen for it.
/// </summary>
public class TreeViewSelectedItemsService
{
    public event EventHandler<SelectedItemsChangedEventArgs> SelectedChangedEventHandler;

    public void SelectedChanged(JSTreeViewSelectedDTO dto) =>
        SelectedChangedEventHandler?.Invoke(this, new SelectedItemsChangedEventArgs { Payload = dto });
}

public class SelectedItemsChangedEventArgs : EventArgs
{
    public JSTreeViewSelectedDTO Payload { get; set; }
}
