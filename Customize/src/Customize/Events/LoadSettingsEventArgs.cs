/*
 * Carries a Settings object to handlers such as PreferencesForm.OnLoadSettings, which copies its
 * values into controls.
 */
using System;
using LorneNex;

namespace Customize.Events
{
    public class LoadSettingsEventArgs : EventArgs
    {
        private Settings settings;
        public LoadSettingsEventArgs(Settings settings)
        {
            this.settings = settings;
        }
        public Settings Settings{
            get { return settings; }    
            set { settings = value ;}
        }    
    }
}
