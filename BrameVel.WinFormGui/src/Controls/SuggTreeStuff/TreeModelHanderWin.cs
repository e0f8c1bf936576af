/*
 * Builds a suggestion tree on a TreeViewAdv model: nodes of the concrete node class are created,
 * appended under the model's root or under a parent node. The model keeps no expanded state (the
 * view does), so expanding or collapsing is not available here and does nothing.
 */
using Aga.Controls.Tree;

namespace BrameVel.WinFormGui.Controls.SuggTreeStuff
{
    public class TreeModelHanderWin<TI, TC> : ITreeModelHandler<TI> where TC : Node, TI, new()
    {
        private readonly TreeModel model;

        public TreeModelHanderWin(TreeModel model)
        {
            this.model = model;
        }

        public TI CreateSuggNode()
        {
            return new TC();
        }

        public void AppendToRoot(TI node)
        {
            model.Nodes.Add((Node)(object)node);
        }

        public void AppendToNode(TI parent, TI child)
        {
            ((Node)(object)parent).Nodes.Add((Node)(object)child);
        }

        public void ExpandOrCollapseIfAvailable(TI node, bool expanded)
        {
        }
    }
}
