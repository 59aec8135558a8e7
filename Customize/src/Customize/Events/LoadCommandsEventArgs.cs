/*
 * Event data carrying a commands collection typed as object. Handlers must cast it, and the setter
 * lets them replace it.
 */
using System;

namespace Customize.Events
{
    public class LoadCommandsEventArgs:EventArgs
    {
        private object commands;

        public LoadCommandsEventArgs(object commands)
        {
            this.commands = commands;
        }

        public object Commands
        {
            get { return commands; }
            set { commands = value; }
        }
    }
}
