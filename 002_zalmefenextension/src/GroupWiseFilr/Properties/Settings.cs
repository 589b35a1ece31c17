namespace GroupWiseFilr.Properties {
    
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Each property reads through the base settings indexer. They are application-scoped, so
        /// there is no setter: the value comes from the configuration file, or from the default
        /// attribute when the file has no entry.
        /// </summary>
        public Settings() {
        }

        /// <summary>
        /// Abstract:   the Zoom sign-in service (authorize and token)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://zoom.us")]
        public string ZoomSignInUrl {
            get {
                // The indexer returns object, so this cast expects a string. The key must match
                // the property name exactly or the lookup fails.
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
        /// Abstract:   the Microsoft sign-in service (authorize and token, per tenancy)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://login.microsoftonline.com")]
        public string MSSignInUrl {
            get {
                return ((string)(this["MSSignInUrl"]));
            }
        }

        /// <summary>
        /// Abstract:   the Microsoft Graph API
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://graph.microsoft.com/v1.0")]
        public string MSGraphUrl {
            get {
                return ((string)(this["MSGraphUrl"]));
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
