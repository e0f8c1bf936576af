/*
 * A project as the program lists it: its name and when its database was last written.
 */
using System;

namespace BrameVel.WinFormGui.ObjectModel
{
    public class Project
    {
        public string Name { get; set; }

        public DateTime LastModified { get; set; }
    }
}
