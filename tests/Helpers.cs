using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Utils.Logging;

namespace LFS_RulesController.Tests
{
    public static class Connect
    {
        /// <summary>
        /// Connects as MainWindow does, but with no synchronization context (or the one given), so
        /// that packets are handled on the reading thread in the order they arrive.
        /// </summary>
        public static InsimConnection To(FakeServer server, SynchronizationContext context = null)
        {
            InsimConnection con = new InsimConnection("127.0.0.1", server.Port, "test", "pw");
            SynchronizationContext saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                con.enable();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            server.Expect("Init ProgramName=test AdminPass=pw");
            return con;
        }
    }

    /// <summary>
    /// Handles each packet at once on the reading thread, and keeps what a handler throws instead
    /// of letting it end the test run.
    /// </summary>
    public class CatchingContext : SynchronizationContext
    {
        public Exception Error;

        public override void Post(SendOrPostCallback d, object state)
        {
            try
            {
                d(state);
            }
            catch (Exception ex)
            {
                Error = ex;
            }
        }
    }

    /// <summary>
    /// A log channel that keeps what is written to it.
    /// </summary>
    public class LogRecorder : ILogWriter
    {
        private readonly StringBuilder _text = new StringBuilder();

        public bool Disposed;

        public string Text
        {
            get { lock (_text) return _text.ToString(); }
        }

        public void Write(string msg)
        {
            lock (_text) _text.Append(msg);
        }

        public void WriteLine(string msg)
        {
            Write(msg + Environment.NewLine);
        }

        public void Dispose()
        {
            Disposed = true;
        }

        public static LogRecorder AsDefault()
        {
            LogRecorder log = new LogRecorder();
            Logger.addChannel("recorder", true, log);
            return log;
        }
    }

    /// <summary>
    /// What a property grid hands to a type editor: the edited object, and a dialog service that
    /// lets the test work the editor's form.
    /// </summary>
    public class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
    {
        private readonly Action<Form> _dialog;

        public EditorContext(object instance, Action<Form> dialog)
        {
            Instance = instance;
            _dialog = dialog;
        }

        public object Instance { get; private set; }
        public IContainer Container { get { return null; } }
        public PropertyDescriptor PropertyDescriptor { get { return null; } }
        public void OnComponentChanged() { }
        public bool OnComponentChanging() { return true; }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        }

        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }

        public DialogResult ShowDialog(Form dialog)
        {
            dialog.Show();
            _dialog(dialog);
            dialog.Close();
            return DialogResult.OK;
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found != null && match(found))
                    return found;
                found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
