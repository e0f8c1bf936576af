/*
 * A stored project as a projects manager lists it: its name, where it is kept (a file path or a
 * server database name) and when it was last written.
 */
using System;

namespace BrameVel.Spider.DB.ProjectsManagers
{
    public class PoProject
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public DateTime LastModified { get; set; }
    }
}
