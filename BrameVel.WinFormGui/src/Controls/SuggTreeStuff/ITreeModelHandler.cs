/*
 * Builds a tree of any node type: create a node, attach it to the root or to a parent, then expand
 * or collapse it.
 */
namespace BrameVel.WinFormGui.Controls.SuggTreeStuff
{
    public interface ITreeModelHandler<T>
    {
        T CreateSuggNode();
        void AppendToRoot(T node);
        void AppendToNode(T parent, T child);
        void ExpandOrCollapseIfAvailable(T node, bool expanded);
    }
}
