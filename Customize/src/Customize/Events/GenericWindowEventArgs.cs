/*
 * Wraps the generic window as a plain object, so handlers must cast it before use.
 */
using System;

namespace Customize.Events
{
    public class GenericWindowEventArgs:EventArgs
    {      
        public object GenericWindow { get; set; }

        public GenericWindowEventArgs(object genericWindow)
        {
            this.GenericWindow = genericWindow;
        }

    }
}
