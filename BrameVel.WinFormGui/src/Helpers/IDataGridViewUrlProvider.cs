/*
 * Maps any grid item object to its URL, returned as an encoded string.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public interface IDataGridViewUrlProvider
    {
        string GetItemUrlEncoded(object obj);
    }
}
