/*
 * Routes log text to named output channels kept in one lazily created Logger, where each channel
 * is an ILogWriter. TextBoxWriter is one such writer: it appends text to a Windows Forms TextBox
 * and moves the work onto the control's UI thread when needed. The static Write and WriteLine
 * overloads fill in the default channel and the DEFAULT state, then pass to _Write. Channels must
 * be added with addChannel before output reaches them. The first channel added becomes the
 * default.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Utils.Logging
{
	public class TextBoxWriter : ILogWriter
	{
		private TextBox m_box = null;
		
		public TextBoxWriter(TextBox box)
		{
			m_box = box;
		}
		
		public TextBox TextBox
		{
			get { return m_box; }
			set { m_box = value; }
		}
		
		public void Write(string value)
		{
			if(m_box.InvokeRequired) {
				// Invoke blocks the calling thread until the UI thread has appended the text.
				m_box.Invoke((MethodInvoker)delegate {
					m_box.Text += value;
				});
			}else{
				m_box.Text += value;
			}
		}
		
		public void WriteLine(string value)
		{
			if(m_box.InvokeRequired) {
				m_box.Invoke((MethodInvoker)delegate {
					m_box.Text += value + System.Environment.NewLine;
				});
			}else{
				m_box.Text	+= value + System.Environment.NewLine;
				// Runs only on the UI thread, where it pumps pending messages so the box repaints
				// during long work on that thread.
				Application.DoEvents();
			}
		}
		public void Dispose()
		{
			// Disposing the writer disposes the TextBox itself, so removing its channel destroys
			// the control.
			m_box.Dispose();
		}
	}

	public class Logger
	{
		private static object _syncRoot = new System.Object();
		private static volatile Logger _instance;
		private static Logger Instance
		{
			get {
				if (_instance == null)
				{
					lock (_syncRoot)
					{
						// This second check, inside the lock, stops two threads that both saw null
						// from each creating a Logger.
						if (_instance == null)
							_instance = new Logger();
					}
				}
				return _instance;
			}
		}

		private Dictionary< string, ILogWriter > _channelDict = new Dictionary< string, ILogWriter >();
		/// <summary>
		/// The empty string means no default is set yet, so addChannel makes the first channel it
		/// adds the default.
		/// </summary>
		private string _defaultChannel = "";

        public enum State { DEFAULT, DEBUG, ERROR, INFO, END_USER }; 

		public Logger()
		{ }

		private void _Write(string channel, State state, string msg)
		{
			// Writes to unknown channels are dropped, including writes to the empty default before
			// any channel is added. For example, state ERROR with "x" writes "[ERROR] x".
			if (_channelDict.ContainsKey(channel)) {
				ILogWriter writer = _channelDict[channel];
				if(state == State.DEFAULT)
				{
					writer.Write(msg);
				}else
				{
					writer.Write( "[" + state.ToString() + "] " + msg );
				}
			}
		}

		public static void Write(string channel, State state, string msg)
		{
			Instance._Write(channel, state, msg);
		}

		public static void Write(State state, string msg)
		{
			Write(Instance._defaultChannel, state, msg);
		}

		public static void Write(string msg)
		{
			Write(Instance._defaultChannel, State.DEFAULT, msg);
		}

		public static void Write(string channel, string msg)
		{
			Write(channel, State.DEFAULT, msg);
		}

		public static void WriteLine(string channel, State state, string msg)
		{
			// The newline is added here and the text goes through writer.Write, so Logger never
			// calls ILogWriter.WriteLine.
			Write(channel, state, msg + System.Environment.NewLine);
		}

		public static void WriteLine(State state, string msg)
		{
			WriteLine(Instance._defaultChannel, state, msg);
		}

		public static void WriteLine(string msg)
		{
			WriteLine(Instance._defaultChannel, State.DEFAULT, msg);
		}

		public static void WriteLine(string channel, string msg)
		{
			WriteLine(channel, State.DEFAULT, msg);
		}

		public static void setDefaultChannel(string name)
		{
			if(Instance._channelDict.ContainsKey(name))
				Instance._defaultChannel = name;
		}

		public static void removeChannel(string name)
		{
			if(Instance._channelDict.ContainsKey(name))
			{
				ILogWriter logger = Instance._channelDict[name];
				Instance._channelDict.Remove(name);

				logger.Dispose();
			}
		}

		public static void addChannel(string name, bool usingAsDefault, ILogWriter logWriter)
		{
			if (name == "")
				throw new System.Exception("'name' darf nich der leere string sein");
			if (logWriter == null)
				throw new System.ArgumentNullException("logWriter");

			if(Instance._channelDict.ContainsKey(name))
			{
				// Re-adding an existing name disposes the old writer before the new one is stored.
				removeChannel(name);
			}

			Instance._channelDict.Add(name, logWriter);

			if (usingAsDefault || Instance._defaultChannel == "")
				Instance._defaultChannel = name;
		}
	}

	public interface ILogWriter: IDisposable
	{
		void Write(string msg);
		void WriteLine(string msg);
	}
}
