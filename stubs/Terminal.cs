// Stand-in for a ZKTeco terminal (the device itself), which cannot be had here: an in-memory terminal
// switched on at an address, where the stand-in SDK (CZKEM) connects to it. Not ZKTeco's code.
using System;
using System.Collections.Generic;

namespace zkemkeeper
{
    /// <summary>A user stored on the terminal.</summary>
    public class TerminalUser
    {
        public string Name = string.Empty;
        public string Password = string.Empty;
        public int Privilege;
        public bool Enabled = true;
        public string Card = string.Empty;
        public int Group;
        public string TimeZones = string.Empty;
        public readonly Dictionary<int, string> Templates = new Dictionary<int, string>();
    }

    /// <summary>An attendance record in the terminal's log.</summary>
    public class AttendanceRecord
    {
        public int EnrollNumber;
        public int VerifyMethod;
        public int AttState;
        public int WorkCode;
        public DateTime Time;
    }

    /// <summary>A terminal switched on at an address, with its data, its state and a person at it.</summary>
    public class Terminal
    {
        private static readonly Dictionary<string, Terminal> _switchedOn = new Dictionary<string, Terminal>();

        private readonly List<CZKEM> _connections = new List<CZKEM>();
        private readonly Queue<Action<CZKEM>> _realTimeBuffer = new Queue<Action<CZKEM>>();
        private TimeSpan _clockOffset;
        private int _enrollNumber = -1;
        private int _enrollFinger;

        public int CommPassword;
        public string Firmware = string.Empty;
        public string ProductCode = string.Empty;
        public readonly Dictionary<int, int> Info = new Dictionary<int, int>();
        /// <summary>Newer terminals raise OnAttTransactionEx for a punch, older ones OnAttTransaction.</summary>
        public bool RaisesAttTransactionEx = true;

        public readonly SortedDictionary<int, TerminalUser> Users = new SortedDictionary<int, TerminalUser>();
        public readonly List<AttendanceRecord> Log = new List<AttendanceRecord>();
        public readonly Dictionary<int, string> TimeZones = new Dictionary<int, string>();
        public readonly Dictionary<int, string> GroupTimeZones = new Dictionary<int, string>();
        public bool Enabled = true;
        public string LcdText = string.Empty;
        public int LastBeep = -1;
        public int LastVoice = -1;
        public int LastUnlockDelay = -1;

        /// <summary>Switches a terminal on at this address.</summary>
        public Terminal(string ip, int port)
        {
            _switchedOn[ip + ":" + port] = this;
        }

        public DateTime Clock
        {
            get { return DateTime.Now + _clockOffset; }
            set { _clockOffset = value - DateTime.Now; }
        }

        public bool Enrolling
        {
            get { return _enrollNumber >= 0; }
        }

        internal static Terminal At(string ip, int port)
        {
            Terminal terminal;
            _switchedOn.TryGetValue(ip + ":" + port, out terminal);
            return terminal;
        }

        internal TerminalUser User(int enrollNumber)
        {
            TerminalUser user;
            if (!Users.TryGetValue(enrollNumber, out user))
            {
                Users[enrollNumber] = user = new TerminalUser();
            }

            return user;
        }

        internal void Connect(CZKEM sdk)
        {
            if (!_connections.Contains(sdk))
            {
                _connections.Add(sdk);
            }
        }

        internal void Disconnect(CZKEM sdk)
        {
            _connections.Remove(sdk);
        }

        /// <summary>Restarting drops every connection.</summary>
        internal void Restart()
        {
            foreach (CZKEM sdk in _connections.ToArray())
            {
                sdk.Dropped();
            }
        }

        internal void StartEnroll(int enrollNumber, int finger)
        {
            _enrollNumber = enrollNumber;
            _enrollFinger = finger;
        }

        internal void StopEnroll()
        {
            _enrollNumber = -1;
        }

        /// <summary>Hands the events waiting in the real-time buffer over to an SDK object.</summary>
        internal void MoveRealTimeBufferTo(Queue<Action<CZKEM>> events)
        {
            while (_realTimeBuffer.Count > 0)
            {
                events.Enqueue(_realTimeBuffer.Dequeue());
            }
        }

        /// <summary>A person punches: a record at the terminal's clock and the transaction event.</summary>
        public void Punch(int enrollNumber, int verifyMethod, int attState, int workCode)
        {
            DateTime t = Clock;
            t = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
            Log.Add(new AttendanceRecord { EnrollNumber = enrollNumber, VerifyMethod = verifyMethod, AttState = attState, WorkCode = workCode, Time = t });
            if (RaisesAttTransactionEx)
            {
                Raise(sdk => sdk.OnAttTransactionEx(enrollNumber.ToString(), 0, attState, verifyMethod, t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second, workCode));
            }
            else
            {
                Raise(sdk => sdk.OnAttTransaction(enrollNumber, 0, attState, verifyMethod, t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second));
            }
        }

        /// <summary>A person places a finger: enrolled while enrolling, else verified against the stored templates.</summary>
        public void PlaceFinger(string template, int score)
        {
            Raise(sdk => sdk.OnFingerFeature(score));
            int owner = -1;
            foreach (KeyValuePair<int, TerminalUser> user in Users)
            {
                if (user.Value.Templates.ContainsValue(template))
                {
                    owner = user.Key;
                }
            }

            if (!Enrolling)
            {
                Raise(sdk => sdk.OnVerify(owner));
                return;
            }

            int enrollNumber = _enrollNumber;
            int finger = _enrollFinger;
            int result = owner == -1 ? 0 : 5;
            if (owner == -1)
            {
                User(enrollNumber).Templates[finger] = template;
            }

            Raise(sdk => sdk.OnEnrollFinger(enrollNumber, finger, result, template.Length));
        }

        /// <summary>A person shows a card.</summary>
        public void ShowCard(int cardNumber)
        {
            Raise(sdk => sdk.OnHIDNum(cardNumber));
        }

        /// <summary>Sends an event to every connected SDK object that registered events, or keeps it in the real-time buffer.</summary>
        private void Raise(Action<CZKEM> raise)
        {
            List<CZKEM> registered = _connections.FindAll(sdk => sdk.EventsRegistered);
            if (registered.Count == 0)
            {
                _realTimeBuffer.Enqueue(raise);
            }

            registered.ForEach(raise);
        }
    }
}
