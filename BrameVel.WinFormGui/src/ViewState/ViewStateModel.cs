using Aga.Controls.Tree;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
namespace BrameVel.WinFormGui.ViewState {
    /// <summary>
    /// Represents the View State model.
    /// </summary>
    public class ViewStateModel {
        private string viewStateAsString;
        private TreeModel model;
        public ViewStateModel(string viewStateAsString) {
            this.viewStateAsString = viewStateAsString;
            this.model = new TreeModel();
        }

        /// <summary>
        /// Error Message generated while parsing.
        /// </summary>
        public string ErrorMessage {
            get;
            private set;
        }

        /// <summary>
        /// Returns an TreeModel object from the viewStateAsString.
        /// </summary>
        /// <returns></returns>
        public virtual TreeModel ParseViewStateGraph() {
            object root;
            try {
                // Not LosFormatter: Mono's reads only its own token numbering, not the view state sites
                // send, and the framework's turns binary-serialized values of the page into objects
                root = ViewStateReader.Deserialize(viewStateAsString);
            } catch (ArgumentException error) {
                ErrorMessage = error.Message;
                return model;
            }

            ParseViewStateGraph(root, 0, string.Empty, null);

            return model;
        }

        /// <summary>
        /// Add a node to the model
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="parentTreeNode"></param>
        private void AddNode(ViewStateItem treeNode, Node parentTreeNode = null) {
            if (parentTreeNode == null) {
                model.Nodes.Add(treeNode);
            } else {
                parentTreeNode.Nodes.Add(treeNode);
            }
        }

        /// <summary>
        /// Parses a ViewState graph.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="depth"></param>
        /// <param name="label"></param>
        /// <param name="parentTreeNode"></param>
        /// <param name="subIdx">sub index (or -1 if it's not a sub index)</param>
        protected virtual void ParseViewStateGraph(object node, int depth, string label,
                                                   Node parentTreeNode, int subIdx = -1) {
            // Add a new node to my tree
            ViewStateItem treeNode = new ViewStateItem();
            treeNode.Text = label;
            treeNode.Label = label;
            treeNode.Depth = depth;
            treeNode.SubIndex = subIdx;
            AddNode(treeNode, parentTreeNode);

            Type nodeType = null;
            if (node != null) {
                nodeType = node.GetType();
                treeNode.Label = GetTypeName(nodeType);
            }
            treeNode.Type = nodeType;
            if (node == null) {
                treeNode.Text = "Null";
                treeNode.Label = "Null";
                treeNode.Value = null;
                return;
            }

            // Handle some special data types in viewstate
            if (node is Triplet) {
                // Triplet type
                treeNode.Text = "Triplet";
                treeNode.Label = "Triplet";
                ParseViewStateGraph(((Triplet)node).First, depth + 1, "First: ", treeNode);
                ParseViewStateGraph(((Triplet)node).Second, depth + 1, "Second: ", treeNode);
                ParseViewStateGraph(((Triplet)node).Third, depth + 1, "Third: ", treeNode);
                return;
            }
            if (node is Pair) {
                // Pair type
                treeNode.Text = "Pair";
                treeNode.Label = "Pair";
                ParseViewStateGraph(((Pair)node).First, depth + 1, "First: ", treeNode);
                ParseViewStateGraph(((Pair)node).Second, depth + 1, "Second: ", treeNode);
                return;
            }
            if (node is ArrayList) {
                // ArrayList List
                for (int i = 0; i < ((ArrayList)node).Count; i++) {
                    string newLabel = string.Format("({0}) ", i);
                    ParseViewStateGraph(((ArrayList)node)[i], depth + 1, newLabel, treeNode, subIdx = i);
                }
                return;
            }
            if (nodeType.IsArray) {
                IEnumerator enumerator = ((Array)node).GetEnumerator();
                int j = 0;
                while (enumerator.MoveNext()) {
                    string newLabel = string.Format("({0}) ", j++);
                    ParseViewStateGraph(enumerator.Current, depth + 1, newLabel, treeNode, subIdx = j - 1);
                }
                return;
            }

            // Primitive Types
            if (nodeType.IsPrimitive || node is string) {
                treeNode.Value = node;
                return;
            }

            // Basic Types
            if (nodeType == typeof(IndexedString)) {
                treeNode.Value = ((IndexedString)node).Value;
                return;
            }

            // Known Types
            if (nodeType == typeof(HybridDictionary)) {
                // HybridDictionary
                HybridDictionary dictionary = (HybridDictionary)node;
                int i = 0;
                foreach (DictionaryEntry item in dictionary) {
                    ParseViewStateGraph(item, depth + 1, item.Key.ToString(), treeNode, subIdx = (i++));
                }
            } else if (nodeType == typeof(DictionaryEntry)) {
                // DictionaryEntry
                DictionaryEntry de = (DictionaryEntry)node;
                treeNode.Value = de.Key.ToString();
                ParseViewStateGraph(de.Value, depth + 1, de.Key.ToString(), treeNode);

                return;
            } else {
                // Not yet handled Types
                treeNode.Value = "Other";
            }
        }

        /// <summary>
        /// This function gets the complete typename relative to a given type.
        /// 
        /// e.g. for System.Web.UI.Pair returns Pair
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string GetTypeName(Type type) {
            if (type == null) {
                return null;
            }
            string fullTypeName = type.ToString();
            string[] splittedTypeName = fullTypeName.Split('.');
            return splittedTypeName[splittedTypeName.Length - 1];
        }

        /// <summary>
        /// Returns the expected indent according to a give Deep level.
        /// </summary>
        /// <param name="depth"></param>
        /// <returns></returns>
        protected virtual string Indent(int depth) {
            return string.Empty;
        }
    }

    public class ViewStateItem : Node {
        /// <summary>
        /// Label name of the current item.
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// Value of the current item or null if it doesn't have value.
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Type of the item.
        /// </summary>
        public Type Type { get; set; }
        /// <summary>
        /// Current item's depth.
        /// </summary>
        public int Depth { get; set; }
        /// <summary>
        /// Sub-index of the current item (e.g. Array, Dictionary, etc).
        /// </summary>
        public int SubIndex { get; set; }
        /// <summary>
        /// Display string for the current value;
        /// </summary>
        public string DisplayValue {
            get {
                if (Value == null) {
                    return null;
                }

                string valueAsString = Value.ToString();
                if (valueAsString.IndexOfAny(new char[] { '\r', '\n' }) != -1) {
                    valueAsString = valueAsString.Replace("\r", "\\r").Replace("\n", "\\n");
                }

                return valueAsString;
            }
        }
    }
}
