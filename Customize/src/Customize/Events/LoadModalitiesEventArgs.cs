/*
 * Event data holding the Modality list passed to the constructor. The list reference is stored as
 * given, so later changes to that list show through the property.
 */
using System;
using System.Collections.Generic;
using LorneNex;

namespace Customize.Events
{
    public class LoadModalitiesEventArgs : EventArgs
    {
        private List<Modality> modalities;

        public LoadModalitiesEventArgs(List<Modality> modalities)
        {
            this.modalities = modalities;
        }

        public List<Modality> Modalities
        {
            get { return modalities; }
            set { modalities = value; }
        }
    }
}
