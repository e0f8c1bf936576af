/*
 * A ViewState window turns a raw string into a model through GetViewStateModel, then passes that
 * object to ParseViewStateGraph and ErrorMessage. It binds models, shows the size in bytes, the
 * page percentage, decoded text and the selected type and value, and CleanUI resets it.
 */
namespace BrameVel.WinFormGui.Tools
{
    public interface IViewStateWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        void BindModel(object model);
        void DisplaySizeBytes(int bytesNr);
        void DisplayPagePercentage(double perc);
        void DisplayViewStateDecoded(string itemDecoded);
        void DisplayTextType(object objType);
        void DisplayTextValue(object objValue);
        bool IsToolVisible();
        void CleanUI();
        object GetSelectedItem();
        object GetViewStateModel(string raw);
        object ParseViewStateGraph(object vsm);
        string ErrorMessage(object vsm);
    }
}
