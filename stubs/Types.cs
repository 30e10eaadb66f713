// Stands in for the InSim client library: its enums, value types, buttons and exceptions,
// holding only the members that the program uses.
using System;

namespace FullMotion.LiveForSpeed.InSim
{
    public enum LapInfoType { Time, Laps }

    /// <summary>
    /// A race length: Count is hours when Type is Time, laps when Type is Laps.
    /// </summary>
    public class LapInfo
    {
        public LapInfo(LapInfoType type, int count)
        {
            Type = type;
            Count = count;
        }

        public LapInfoType Type { get; private set; }
        public int Count { get; private set; }
    }

    public class LfsButton
    {
        private byte _id;

        public LfsButton(byte id)
        {
            _id = id;
        }

        public bool Clickable { get; set; }
        public string Text { get; set; }
        public byte Left { get; set; }
        public byte Top { get; set; }
        public byte Height { get; set; }
        public byte Width { get; set; }
        public Enums.ButtonColor Color { get; set; }
    }
}

namespace FullMotion.LiveForSpeed.InSim.Enums
{
    // Only the names the program uses; other values travel as numbers.
    public enum View { }
    public enum RaceState { }
    public enum Weather { }
    public enum Wind { }
    public enum Passengers { }
    public enum Penalty { }
    public enum Pitlane { EnteredPitlane = 1, LeftPitlane = 2 }
    public enum ButtonColor { TitleText = 1 }

    /// <summary>
    /// The tyre compound of each wheel, as numbers.
    /// </summary>
    public class Tyres
    {
        public Tyres(byte frontLeft, byte frontRight, byte rearLeft, byte rearRight)
        {
            FrontLeft = frontLeft;
            FrontRight = frontRight;
            RearLeft = rearLeft;
            RearRight = rearRight;
        }

        public byte FrontLeft { get; private set; }
        public byte FrontRight { get; private set; }
        public byte RearLeft { get; private set; }
        public byte RearRight { get; private set; }
    }
}

namespace FullMotion.LiveForSpeed.InSim.Exceptions
{
    public class InSimHandlerException : Exception
    {
        public InSimHandlerException(string message) : base(message) { }

        public class ConnectionFailed : InSimHandlerException
        {
            public ConnectionFailed(string message) : base(message) { }
        }

        public class NoVersion : InSimHandlerException
        {
            public NoVersion(string message) : base(message) { }
        }
    }
}
