/*
 * A Windows Forms window that turns button clicks into single characters sent over a serial port.
 * The port name is read from the text box on every click, and each click opens the port, writes
 * one character and closes it again, so no connection stays open between clicks. The button
 * properties attach their Click handlers whenever a control is assigned, and InitializeComponent
 * assigns through those properties, which is how the buttons get wired. A third button only shows
 * another form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Led_Arduino
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Led_Arduino : System.Windows.Forms.Form
    {
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // Initializes the form
        [System.Diagnostics.DebuggerNonUserCode()]
        public Led_Arduino()
        {
            // The Load handler is subscribed before InitializeComponent runs, so it is in place
            // before the form can ever be shown.
            Load += Led_Arduino_Load;
            // Registers this instance in the shared weak-reference list before any control is
            // created.
            __ENCAddToList(this);

            // This call is required by the designer
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the container throws.
            try
            {
                if (disposing && components != null)
                {
                    // SerialPort1 is created with components as its container, so this also
                    // disposes the serial port.
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Button1 = new System.Windows.Forms.Button();
            Label1 = new System.Windows.Forms.Label();
            Button2 = new System.Windows.Forms.Button();
            SerialPort1 = new System.IO.Ports.SerialPort(components);
            TextBox1 = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            Button3 = new System.Windows.Forms.Button();
            SuspendLayout();
            // Button1
            Button1.Location = new System.Drawing.Point(134, 52);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(75, 23);
            Button1.TabIndex = 0;
            Button1.Text = "Accendi";
            Button1.UseVisualStyleBackColor = true;
            // Label1
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 9);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(328, 13);
            Label1.TabIndex = 1;
            Label1.Text = "Premere i pulsanti per accendere o spegnere il led connesso al pin 6";
            // Button2
            Button2.Location = new System.Drawing.Point(134, 100);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(75, 23);
            Button2.TabIndex = 2;
            Button2.Text = "Spegni";
            Button2.UseVisualStyleBackColor = true;
            // TextBox1
            TextBox1.Location = new System.Drawing.Point(134, 164);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new System.Drawing.Size(75, 20);
            TextBox1.TabIndex = 3;
            TextBox1.Text = "COM4";
            // Label2
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(140, 148);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(59, 13);
            Label2.TabIndex = 4;
            Label2.Text = "Porta COM";
            // Button3
            Button3.Location = new System.Drawing.Point(124, 199);
            Button3.Name = "Button3";
            Button3.Size = new System.Drawing.Size(96, 23);
            Button3.TabIndex = 5;
            Button3.Text = "Codice Arduino";
            Button3.UseVisualStyleBackColor = true;
            // Led_Arduino
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(352, 262);
            Controls.Add(Button3);
            Controls.Add(Label2);
            Controls.Add(TextBox1);
            Controls.Add(Button2);
            Controls.Add(Label1);
            Controls.Add(Button1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "Led_Arduino";
            Text = "Led Arduino";
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Button _Button1;

        internal virtual System.Windows.Forms.Button Button1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Two delegates built from the same target and method compare equal, so this new
                // delegate can remove the one added by an earlier assignment.
                var clickHandler = new EventHandler(Button1_Click);
                // Detaching from the old control and attaching to the new one keeps exactly one
                // Click subscription, even when the property is reassigned.
                if (_Button1 is object)
                {
                    _Button1.Click -= clickHandler;
                }

                _Button1 = value;
                if (_Button1 is object)
                {
                    _Button1.Click += clickHandler;
                }
            }
        }

        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private System.Windows.Forms.Button _Button2;

        internal virtual System.Windows.Forms.Button Button2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Button2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap as Button1: the old control loses the handler and the new one gains
                // it.
                var clickHandler = new EventHandler(Button2_Click);
                if (_Button2 is object)
                {
                    _Button2.Click -= clickHandler;
                }

                _Button2 = value;
                if (_Button2 is object)
                {
                    _Button2.Click += clickHandler;
                }
            }
        }

        private System.IO.Ports.SerialPort _SerialPort1;

        internal virtual System.IO.Ports.SerialPort SerialPort1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SerialPort1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SerialPort1 = value;
            }
        }

        private System.Windows.Forms.TextBox _TextBox1;

        internal virtual System.Windows.Forms.TextBox TextBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TextBox1;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox1 = value;
            }
        }

        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.Label Label2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label2;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private System.Windows.Forms.Button _Button3;

        internal virtual System.Windows.Forms.Button Button3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Button3;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap as Button1, wiring the click that opens the Codice form.
                var clickHandler = new EventHandler(Button3_Click);
                if (_Button3 is object)
                {
                    _Button3.Click -= clickHandler;
                }

                _Button3 = value;
                if (_Button3 is object)
                {
                    _Button3.Click += clickHandler;
                }
            }
        }

        /// <summary>
        /// Holds weak references, so listing an instance never keeps it alive; dead entries are
        /// pruned only when the list is full.
        /// </summary>
        private static List<System.WeakReference> __ENCList = new List<System.WeakReference>();

        [System.Diagnostics.DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            int index;
            lock (__ENCList)
            {
                // Compaction runs only when the next Add would have to grow the list. The first
                // call also lands here, because an empty list has Count 0 and Capacity 0.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    index = 0;
                    // Live references slide down to position index, keeping their order. Example:
                    // with Capacity 4, Count 4 and entries alive, dead, alive, dead, index ends at
                    // 2.
                    for (var i = 0; i < __ENCList.Count; i++)
                    {
                        if (__ENCList[i].IsAlive)
                        {
                            if (i != index)
                            {
                                __ENCList[index] = __ENCList[i];
                            }

                            index++;
                        }
                    }

                    // Cuts off the tail of dead entries. In the example this removes 2 entries,
                    // starting at 2.
                    __ENCList.RemoveRange(index, __ENCList.Count - index);
                    // Shrinking Capacity to Count means the Add below grows the list afresh. In
                    // the example, Capacity becomes 2, then the Add makes Count 3 and the list
                    // regrows.
                    __ENCList.Capacity = __ENCList.Count;
                }

                __ENCList.Add(new WeakReference(value));
            }
        }

        private void Led_Arduino_Load(object sender, EventArgs e)
        {
            // Leaves the port closed at start-up, before any click opens it.
            SerialPort1.Close();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // PortName cannot be changed while the port is open; this works because every click
            // ends with Close.
            SerialPort1.PortName = TextBox1.Text;
            // If Open throws (bad name, port busy), the try block is never entered and nothing is
            // written or closed.
            SerialPort1.Open();
            try
            {
                // Sends the single character "X" on the button captioned Accendi, encoded with the
                // port's Encoding.
                SerialPort1.Write("X");
            }
            finally
            {
                // Closing in finally releases the port even when Write throws, so the next click
                // can reopen it or change its name.
                SerialPort1.Close();
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Same open-write-close cycle as Button1_Click, with the port name re-read from the
            // text box.
            SerialPort1.PortName = TextBox1.Text;
            SerialPort1.Open();
            try
            {
                // Sends "P" on the button captioned Spegni.
                SerialPort1.Write("P");
            }
            finally
            {
                SerialPort1.Close();
            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // Shows the Codice form obtained from My.MyProject.Forms; no serial traffic happens
            // here.
            global::Led_Arduino.My.MyProject.Forms.Codice.Show();
        }
    }
}
