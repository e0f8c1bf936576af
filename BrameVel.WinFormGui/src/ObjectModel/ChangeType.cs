using BrameVel.BL.Sites;

namespace BrameVel.WinFormGui.ObjectModel
{
    //Summary
    //    Specifies what caused the ListChanged event.
    public enum ChangeType
    {
        //A new item was added.
        Added,
        //An item was removed.
        Removed,
        //An item was replaced.
        Replaced,
        //Whole list was changed.
        Cleared
    }
}
