using System;
using LorneNex;

namespace Customize.Events
{
    /// <summary>
    /// Carries the accelerator now set on the menu; the Ctrl, Shift, Alt and hot-key events share it.
    /// </summary>
    public class AcceleratorChangeEventArgs : EventArgs
    {
        private Accelerator accelerator;

        public AcceleratorChangeEventArgs(Accelerator accelerator)
        {
            this.accelerator = accelerator;
        }

        public Accelerator Accelerator
        {
            get { return accelerator; }
            set { accelerator = value; }
        }
    }
}
