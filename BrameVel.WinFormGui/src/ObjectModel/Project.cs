/*
 * A project as the program lists it: its name and when its database was last written. A new name
 * is announced before it is taken, and a handler that cancels or throws keeps the old one.
 */
using System;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class Project : ICancelNotifyPropertyChanging
    {
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                var handler = CancelPropertyChanging;
                if (handler != null && value != name)
                {
                    var e = new CancelPropertyChangingEventArgs { NewValue = value };
                    handler(this, e);
                    if (e.Cancel)
                        return;
                }
                name = value;
            }
        }

        public DateTime LastModified { get; set; }

        public event EventHandler<CancelPropertyChangingEventArgs> CancelPropertyChanging;
    }
}
