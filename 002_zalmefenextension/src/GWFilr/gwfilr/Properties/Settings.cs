namespace GroupWiseFilr.Properties {
    
    
    internal sealed partial class Settings {
        
        public Settings() {
        }

        /// <summary>
        /// Abstract:   the Zoom sign-in service (authorize and token)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://zoom.us")]
        public string ZoomSignInUrl {
            get {
                return ((string)(this["ZoomSignInUrl"]));
            }
        }

        /// <summary>
        /// Abstract:   the WebEx sign-in service (authorize and access_token)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://webexapis.com/v1")]
        public string WebExSignInUrl {
            get {
                return ((string)(this["WebExSignInUrl"]));
            }
        }

        /// <summary>
        /// Abstract:   SettingChanging Event
        /// </summary>
        /// <param name="sender">the SettingChanging event sender</param>
        /// <param name="e">event args</param>
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        /// <summary>
        /// Abstract:   About to save settings
        /// </summary>
        /// <param name="sender">the SettingsSaving event sender</param>
        /// <param name="e">event args</param>
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
