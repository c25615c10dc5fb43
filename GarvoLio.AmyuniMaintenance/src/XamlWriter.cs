/*
 * Adapts TextWriter to a WPF TextBlock: every Write and WriteLine overload here formats its value
 * to a string and hands it to WriteToControl, which queues an append on the control's dispatcher.
 * Because of that queueing the writer can be called from any thread, and the text appears only
 * when the UI thread processes the queued operations. Formatting uses the culture of the thread
 * that calls Write.
 */
using System;
using System.Windows.Controls;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>Text writer that appends its output to a TextBlock</summary>
    public class XamlWriter : System.IO.TextWriter
    {
        /// <summary>
        /// Set once in the constructor; every write goes through this control's Dispatcher.
        /// </summary>
        private TextBlock _control;

        public XamlWriter(TextBlock control) : base(System.Threading.Thread.CurrentThread.CurrentCulture)
        {
            _control = control;
        }

        private void WriteToControl(string value)
        {
            // The append runs on the UI thread and reads Text at that moment, so queued writes add
            // onto each other in the order they were dispatched.
            Action<string> writeToControl = (s) => _control.Text = _control.Text + s;
 
            // BeginInvoke returns at once without waiting, so the text is not yet visible when
            // Write returns.
            _control.Dispatcher.BeginInvoke(writeToControl, value);
        }

        private void WriteLineToControl(string value)
        {
            // Line ends are a bare "\n", not Environment.NewLine, so WriteLine("a") appends "a\n".
            WriteToControl(value + "\n");
        }

        public override void Write(bool value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        /// <summary>
        /// Overloads not overridden here, such as the char array writes, fall back in TextWriter to
        /// this method, so each character becomes its own dispatcher operation.
        /// </summary>
        public override void Write(char value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(decimal value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(double value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(float value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(int value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(long value)
        {
            WriteToControl(value.ToString(FormatProvider));
        }

        public override void Write(object value)
        {
            // A null object writes nothing here, where the base TextWriter would write an empty
            // string.
            if (value == null) return;
            WriteToControl(value.ToString());
        }

        public override void Write(string format, object arg0)
        {
            WriteToControl(string.Format(FormatProvider, format, arg0));
        }

        public override void Write(string format, params object[] arg)
        {
            WriteToControl(string.Format(FormatProvider, format, arg));
        }

        public override void Write(string format, object arg0, object arg1)
        {
            WriteToControl(string.Format(FormatProvider, format, arg0, arg1));
        }

        public override void Write(string format, object arg0, object arg1, object arg2)
        {
            WriteToControl(string.Format(FormatProvider, format, arg0, arg1, arg2));
        }

        public override void Write(string value)
        {
            WriteToControl(value);
        }

        public override void WriteLine()
        {
            WriteLineToControl(string.Empty);
        }

        public override void WriteLine(bool value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(char value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(decimal value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(double value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(float value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(int value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(long value)
        {
            WriteLineToControl(value.ToString(FormatProvider));
        }

        public override void WriteLine(object value)
        {
            // Null also suppresses the line end, so WriteLine((object)null) adds no newline.
            if (value == null) return;
            WriteLineToControl(value.ToString());
        }

        public override void WriteLine(string format, object arg0)
        {
            WriteLineToControl(string.Format(FormatProvider, format, arg0));
        }

        public override void WriteLine(string format, object arg0, object arg1)
        {
            WriteLineToControl(string.Format(FormatProvider, format, arg0, arg1));
        }

        public override void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            WriteLineToControl(string.Format(FormatProvider, format, arg0, arg1, arg2));
        }

        public override void WriteLine(string format, params object[] arg)
        {
            WriteLineToControl(string.Format(FormatProvider, format, arg));
        }

        public override void WriteLine(string value)
        {
            WriteLineToControl(value);
        }
        

        /// <summary>
        /// Read on every write, so the culture comes from the calling thread at that time, not the
        /// one passed to the base constructor.
        /// </summary>
        public override IFormatProvider FormatProvider
        {
            get { return System.Threading.Thread.CurrentThread.CurrentCulture; }
        }

        /// <summary>
        /// Only reported to callers; text goes into the control as strings and is never encoded.
        /// </summary>
        public override System.Text.Encoding Encoding
        {
            get { return System.Text.Encoding.UTF8; }
        }
    }
}
