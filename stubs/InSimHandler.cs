// Stands in for the InSim client library: a line-based link to the game's server over TCP.
// Each line sent is one command or request; each line received is one packet, written as the
// event class's name followed by Property=Value pairs, for example
//   RaceTrackPlayerPitlane PlayerId=2 EventType=EnteredPitlane
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using FullMotion.LiveForSpeed.InSim.EventHandlers;
using FullMotion.LiveForSpeed.InSim.Events;
using FullMotion.LiveForSpeed.InSim.Exceptions;

namespace FullMotion.LiveForSpeed.InSim
{
    public class InSimConfiguration
    {
        public bool UseTCP { get; set; }
        public int TrackingInterval { get; set; }
        public string ProgramName { get; set; }
        public string LFSHost { get; set; }
        public int LFSHostPort { get; set; }
        public bool Local { get; set; }
        public string AdminPass { get; set; }
    }

    public class InSimHandler
    {
        public enum HandlerState { Closed, Open }

        private readonly object _sendLock = new object();
        private TcpClient _client;
        private StreamWriter _writer;
        private SynchronizationContext _context;

        public event StateEventHandler LFSState;
        public event RaceTrackNewConnectionHandler RaceTrackConnection;
        public event RaceTrackConnectionLeaveHandler RaceTrackConnectionLeave;
        public event RaceTrackPlayerHandler RaceTrackPlayer;
        public event RaceTrackPlayerLeaveHandler RaceTrackPlayerLeave;
        public event RaceTrackPlayerPitsHandler RaceTrackPlayerPits;
        public event RaceTrackPlayerPitlaneHandler RaceTrackPlayerPitlane;
        public event RaceTrackPlayerPitStopBeginHandler RaceTrackPlayerPitStopBegin;
        public event RaceTrackPlayerLapHandler RaceTrackPlayerLap;
        public event RaceTrackRaceStartHandler RaceTrackRaceStart;
        public event RaceTrackRaceEndHandler RaceTrackRaceEnd;

        public InSimHandler()
        {
            Configuration = new InSimConfiguration();
            State = HandlerState.Closed;
        }

        public InSimConfiguration Configuration { get; private set; }

        public HandlerState State { get; private set; }

        /// <summary>
        /// Connects to LFSHost:LFSHostPort and introduces the program with its admin password.
        /// Events are raised through the caller's SynchronizationContext when it has one.
        /// </summary>
        public void Initialize()
        {
            // This stub always connects over TCP and never reads UseTCP, TrackingInterval or
            // Local, and it introduces itself with a text line. The InSim library can also use UDP
            // when UseTCP is false, and it exchanges InSim's binary packets rather than text
            // lines.
            _client = new TcpClient();
            try
            {
                _client.Connect(Configuration.LFSHost, Configuration.LFSHostPort);
            }
            catch (SocketException ex)
            {
                _client.Close();
                throw new InSimHandlerException.ConnectionFailed(ex.Message);
            }
            _writer = new StreamWriter(_client.GetStream(), new UTF8Encoding(false));
            _writer.NewLine = "\n";
            _writer.AutoFlush = true;
            _context = SynchronizationContext.Current;
            Send("Init ProgramName=" + Configuration.ProgramName + " AdminPass=" + Configuration.AdminPass);
            State = HandlerState.Open;

            Thread reader = new Thread(Read);
            reader.IsBackground = true;
            reader.Start(new StreamReader(_client.GetStream(), Encoding.UTF8));
        }

        public void Close()
        {
            State = HandlerState.Closed;
            _client.Close();
        }

        public void SendMessage(string message)
        {
            Send(message);
        }

        public void RequestConnectionInfo()
        {
            Send("RequestConnectionInfo");
        }

        public void RequestState()
        {
            Send("RequestState");
        }

        public void RequestPlayerInfo()
        {
            Send("RequestPlayerInfo");
        }

        private void Send(string line)
        {
            lock (_sendLock)
            {
                _writer.WriteLine(line);
            }
        }

        private void Read(object reader)
        {
            try
            {
                string line;
                while ((line = ((StreamReader)reader).ReadLine()) != null)
                {
                    object packet = Parse(line);
                    if (packet == null)
                        continue;
                    if (_context != null)
                        _context.Post(delegate { Raise(packet); }, null);
                    else
                        Raise(packet);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Turns one packet line into its event object, or null when the line cannot be read.
        /// A value runs up to the next " Name=", so it may hold spaces.
        /// </summary>
        private static object Parse(string line)
        {
            string[] parts = Regex.Split(line.Trim(), @"\s+(?=\w+=)");
            Type type = typeof(State).Assembly.GetType(typeof(State).Namespace + "." + parts[0]);
            if (type == null)
                return null;
            try
            {
                object packet = Activator.CreateInstance(type);
                for (int i = 1; i < parts.Length; i++)
                {
                    int eq = parts[i].IndexOf('=');
                    PropertyInfo property = type.GetProperty(parts[i].Substring(0, eq));
                    property.SetValue(packet, ToValue(parts[i].Substring(eq + 1), property.PropertyType), null);
                }
                return packet;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Enums take a name or a number; LapInfo and Tyres take their constructor's values,
        /// separated by commas (RaceLaps=Laps,5 or Tyres=2,2,3,3).
        /// </summary>
        private static object ToValue(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type.IsClass)
            {
                string[] values = text.Split(',');
                foreach (ConstructorInfo ctor in type.GetConstructors())
                {
                    ParameterInfo[] parameters = ctor.GetParameters();
                    if (parameters.Length != values.Length)
                        continue;
                    object[] args = new object[values.Length];
                    for (int i = 0; i < values.Length; i++)
                        args[i] = ToValue(values[i].Trim(), parameters[i].ParameterType);
                    return ctor.Invoke(args);
                }
                throw new FormatException(text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private void Raise(object packet)
        {
            if (packet is State && LFSState != null)
                LFSState(this, (State)packet);
            else if (packet is Events.RaceTrackConnection && RaceTrackConnection != null)
                RaceTrackConnection(this, (Events.RaceTrackConnection)packet);
            else if (packet is Events.RaceTrackConnectionLeave && RaceTrackConnectionLeave != null)
                RaceTrackConnectionLeave(this, (Events.RaceTrackConnectionLeave)packet);
            else if (packet is Events.RaceTrackPlayer && RaceTrackPlayer != null)
                RaceTrackPlayer(this, (Events.RaceTrackPlayer)packet);
            else if (packet is Events.RaceTrackPlayerLeave && RaceTrackPlayerLeave != null)
                RaceTrackPlayerLeave(this, (Events.RaceTrackPlayerLeave)packet);
            else if (packet is Events.RaceTrackPlayerPits && RaceTrackPlayerPits != null)
                RaceTrackPlayerPits(this, (Events.RaceTrackPlayerPits)packet);
            else if (packet is Events.RaceTrackPlayerPitlane && RaceTrackPlayerPitlane != null)
                RaceTrackPlayerPitlane(this, (Events.RaceTrackPlayerPitlane)packet);
            else if (packet is Events.RaceTrackPlayerPitStopBegin && RaceTrackPlayerPitStopBegin != null)
                RaceTrackPlayerPitStopBegin(this, (Events.RaceTrackPlayerPitStopBegin)packet);
            else if (packet is Events.RaceTrackPlayerLap && RaceTrackPlayerLap != null)
                RaceTrackPlayerLap(this, (Events.RaceTrackPlayerLap)packet);
            else if (packet is Events.RaceTrackRaceStart && RaceTrackRaceStart != null)
                RaceTrackRaceStart(this, (Events.RaceTrackRaceStart)packet);
            else if (packet is Events.RaceTrackRaceEnd && RaceTrackRaceEnd != null)
                RaceTrackRaceEnd(this, (Events.RaceTrackRaceEnd)packet);
        }
    }
}
