/*
 * Keeps output lines and their display colors in two parallel lists. Add, AddRange, Clear and Skip
 * each change both lists, so entry i of Messages pairs with entry i of Colors, and Count serves
 * for either.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class OutputMessages
    {
        #region Properties

        public List<string> Messages { get; private set; }
        public List<UIColor> Colors { get; private set; }

        #endregion //Properties

        #region Constructor
        
        public OutputMessages()
        {
            Messages = new List<string>();
            Colors = new List<UIColor>();
        }

        public OutputMessages(int size)
        {
            Messages = new List<string>(size);
            Colors = new List<UIColor>(size);

        }

        #endregion //Constructor

        #region Methods

        public void Add(UIColor color, string message)
        {
            Colors.Add(color);
            Messages.Add(message);
        }

        public void AddRange(OutputMessages messages)
        {
            Messages.AddRange(messages.Messages);
            Colors.AddRange(messages.Colors);
        }

        public void Clear()
        {
            Messages.Clear();
            Colors.Clear();
        }

        /// <summary>
        /// Drops the oldest lines and marks the cut by turning the first kept line into "..." with
        /// a transparent color. For example, five lines and Skip(2) leave three, and the first of
        /// those is replaced. Both lists are rebuilt as new objects.
        /// </summary>
        public void Skip(int linesToSkip)
        {
            Messages = Messages.Skip(linesToSkip).ToList();
            Messages[0] = "...";
            Colors = Colors.Skip(linesToSkip).ToList();
            Colors[0] = UIColor.Transparent;
        }

        public int Count
        {
            get { return Messages.Count; }
        }

        #endregion //Methods



    }
}
