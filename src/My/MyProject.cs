/*
 * Starts the program through the Visual Basic application framework and keeps one default instance
 * per form. Main runs the single MyApplication, whose OnCreateMainForm makes the Led_Arduino
 * default instance the main window. Each form property returns its stored instance, or a new one
 * when none exists or the stored one is disposed, so a closed window is rebuilt on the next read.
 */
using System;

namespace Led_Arduino.My
{
    // The program's start: VB's application framework, with Led_Arduino as its main form.
    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        [global::System.Diagnostics.DebuggerStepThrough()]
        public MyApplication()
        {
            SaveMySettingsOnExit = true;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread()]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.Led_Arduino;
        }
    }

    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal static class MyProject
    {
        internal static readonly MyApplication Application = new MyApplication();

        internal static readonly MyForms Forms = new MyForms();

        // The default instance of each form, made anew once the last one was closed.
        internal sealed class MyForms
        {
            private global::Led_Arduino.Led_Arduino m_Led_Arduino;

            private global::Led_Arduino.Codice m_Codice;

            public global::Led_Arduino.Led_Arduino Led_Arduino
            {
                get
                {
                    m_Led_Arduino = Create__Instance__(m_Led_Arduino);
                    return m_Led_Arduino;
                }
            }

            public global::Led_Arduino.Codice Codice
            {
                get
                {
                    m_Codice = Create__Instance__(m_Codice);
                    return m_Codice;
                }
            }

            /// <summary>
            /// For example, once a modeless Codice has been closed, IsDisposed is true and the next
            /// read builds a new Codice; an open form comes back unchanged.
            /// </summary>
            private static T Create__Instance__<T>(T Instance) where T : global::System.Windows.Forms.Form, new()
            {
                if (Instance is null || Instance.IsDisposed)
                {
                    return new T();
                }

                return Instance;
            }
        }
    }
}
