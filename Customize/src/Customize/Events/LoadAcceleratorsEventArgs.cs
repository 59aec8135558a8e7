using System;
using System.Collections.Generic;
using LorneNex;

namespace Customize.Events
{
    /// <summary>
    /// Holds the model's accelerator list by reference, so handlers see the list the model keeps.
    /// </summary>
    public class LoadAcceleratorsEventArgs : EventArgs
    {
        private List<Accelerator> accelerators;

        public LoadAcceleratorsEventArgs(List<Accelerator> accelerators)
        {
            this.accelerators = accelerators;
        }

        public List<Accelerator> Accelerators
        {
            get { return accelerators; }
            set { accelerators = value; }
        }
    }
}
