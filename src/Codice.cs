/*
 * Shows, in a read-only scrolling text box on a fixed window, an Arduino sketch that opens serial
 * at 9600 baud and sets pin 6 high on the character 'X' and low on 'P'. The constructor builds the
 * controls, and Dispose frees them.
 */
using System.Runtime.CompilerServices;

namespace Led_Arduino
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Codice : System.Windows.Forms.Form
    {
        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode()]
        public Codice()
        {
            // This call is required by the designer
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components is set only in InitializeComponent; when disposing is false, only the
                // base cleanup runs.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // In finally so the base form is released even if the container's Dispose throws.
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TextBox1 = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // TextBox1
            TextBox1.Location = new System.Drawing.Point(12, 12);
            TextBox1.Multiline = true;
            TextBox1.Name = "TextBox1";
            TextBox1.ReadOnly = true;
            TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            TextBox1.Size = new System.Drawing.Size(328, 238);
            TextBox1.TabIndex = 0;
            TextBox1.Text = "void setup() {\r\n" +
                "  Serial.begin(9600);\r\n" +
                "  pinMode(6, OUTPUT);\r\n" +
                "}\r\n" +
                "\r\n" +
                "void loop() {\r\n" +
                "  if (Serial.available() > 0) {\r\n" +
                "    char c = Serial.read();\r\n" +
                "    if (c == 'X') {\r\n" +
                "      digitalWrite(6, HIGH);\r\n" +
                "    }\r\n" +
                "    if (c == 'P') {\r\n" +
                "      digitalWrite(6, LOW);\r\n" +
                "    }\r\n" +
                "  }\r\n" +
                "}\r\n";
            // Codice
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(352, 262);
            Controls.Add(TextBox1);
            Name = "Codice";
            Text = "Codice Arduino";
            ResumeLayout(false);
            PerformLayout();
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
    }
}
