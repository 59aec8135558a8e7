using System;

namespace Customize.Events
{
    /// <summary>
    /// Names is untyped; handlers must cast it to what the raiser passed.
    /// </summary>
    public class LoadMenuRefsEventArgs : EventArgs
    {
        public object Names { get; set; }

        public LoadMenuRefsEventArgs(object names)
        {
            this.Names = names;
        }

    }
}
