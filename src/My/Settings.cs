/*
 * Application settings for the program, exposed as one shared instance wrapped by
 * ApplicationSettingsBase.Synchronized. The first read of MySettings.Default subscribes
 * AutoSaveSettings to the application's Shutdown event, so the settings can be saved at exit.
 * MySettingsProperty.Settings is a shortcut to that same instance. If Default is never read, the
 * handler is never attached and nothing is saved automatically.
 */
using System;
using System.Configuration;

namespace Led_Arduino.My
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static bool addedHandler;

        /// <summary>
        /// The Synchronized wrapper is created once, when the type is initialized, and every caller
        /// shares it.
        /// </summary>
        private static MySettings defaultInstance = (MySettings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings());

        private static object addedHandlerLockObject = new object();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySettings() : base()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private static void AutoSaveSettings(object sender, EventArgs e)
        {
            // Saves only when the application's SaveMySettingsOnExit flag is true at shutdown
            // time.
            if (MyProject.Application.SaveMySettingsOnExit)
                MySettingsProperty.Settings.Save();
        }

        public static MySettings Default
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the handler exists,
                // and the inner test stops two threads that both passed the outer test from
                // subscribing twice.
                if (!addedHandler)
                {
                    lock (addedHandlerLockObject)
                    {
                        if (!addedHandler)
                        {
                            MyProject.Application.Shutdown += AutoSaveSettings;
                            // Set only after the subscription succeeds, so a failed subscription
                            // is tried again on the next read.
                            addedHandler = true;
                        }
                    }
                }

                return defaultInstance;
            }
        }
    }
}

namespace Led_Arduino.My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute(), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal static class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::Led_Arduino.My.MySettings Settings
        {
            get
            {
                // Going through Default means this accessor also attaches the exit-save handler on
                // first use.
                return global::Led_Arduino.My.MySettings.Default;
            }
        }
    }
}
