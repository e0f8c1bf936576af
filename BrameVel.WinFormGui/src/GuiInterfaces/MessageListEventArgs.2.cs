/*
 * Delivers output lines for display to event handlers, each line paired with a UI color.
 * OutputMessages keeps two parallel lists, and the string at index i is shown in the color at
 * index i. Every mutating method updates both lists so their lengths stay equal.
 * MessageListEventArgs only wraps one OutputMessages instance for delivery.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrameVel.WinFormGui.GuiInterfaces
{
    public class MessageListEventArgs : EventArgs
    {
        public OutputMessages Messages { get; private set; }

        public MessageListEventArgs(OutputMessages messages)
        {
            this.Messages = messages;
        }
    }

    public class OutputMessages
    {
        public List<string> Messages { get; private set; }

        public List<UIColor> Colors { get; private set; }

        public OutputMessages()
        {
            this.Messages = new List<string>();
            this.Colors = new List<UIColor>();
        }

        /// <summary>
        /// Gives both lists the same starting capacity. A negative size makes the list constructor
        /// throw.
        /// </summary>
        public OutputMessages(int size)
        {
            this.Messages = new List<string>(size);
            this.Colors = new List<UIColor>(size);
        }

        public void Add(UIColor color, string message)
        {
            this.Colors.Add(color);
            this.Messages.Add(message);
        }

        public void AddRange(OutputMessages messages)
        {
            this.Messages.AddRange(messages.Messages);
            this.Colors.AddRange(messages.Colors);
        }

        public void Clear()
        {
            this.Messages.Clear();
            this.Colors.Clear();
        }

        /// <summary>
        /// Reads only Messages, relying on both lists having the same length.
        /// </summary>
        public int Count
        { get { return this.Messages.Count; } }

        /// <summary>
        /// Drops the first linesToSkip entries from both lists, then overwrites the new first entry
        /// with an ellipsis in a transparent color to show that earlier lines were cut. For
        /// example, 10 lines with 3 skipped leave 7, and the first of those becomes the marker.
        /// linesToSkip must be below Count, or indexing the empty result throws.
        /// </summary>
        public void Skip(int linesToSkip)
        {
            this.Messages = this.Messages.Skip(linesToSkip).ToList();
            this.Messages[0] = "...";

            this.Colors = this.Colors.Skip(linesToSkip).ToList();
            this.Colors[0] = UIColor.Transparent;
        }
    }
}
