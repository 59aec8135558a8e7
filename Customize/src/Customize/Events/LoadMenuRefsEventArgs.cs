using System;

namespace Customize.Events
{
    /// <summary>
    /// Names holds the (key, name) pairs of the menus the raiser loaded.
    /// </summary>
    public class LoadMenuRefsEventArgs : EventArgs
    {
        public System.Collections.Generic.List<LorneNex.Pair<string, string>> Names { get; set; }

        public LoadMenuRefsEventArgs(System.Collections.Generic.List<LorneNex.Pair<string, string>> names)
        {
            this.Names = names;
        }

    }
}
