// Stand-in for ZKTeco's zkemkeeper SDK object (CZKEM), a Windows-only COM library that cannot be had here.
// It works on the stand-in Terminal it is connected to: only the members that the connector or the
// ActiveX stand-in call. Not ZKTeco's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace zkemkeeper
{
    /// <summary>The SDK object: a session with one terminal.</summary>
    public class CZKEM
    {
        private Terminal _terminal;
        private int _commPassword;
        private int _lastError = 1;
        private string _cardBuffer;
        private TerminalUser _userReadLast;
        private Queue<KeyValuePair<int, TerminalUser>> _users = new Queue<KeyValuePair<int, TerminalUser>>();
        private Queue<AttendanceRecord> _records = new Queue<AttendanceRecord>();
        private readonly Queue<Action<CZKEM>> _realTimeEvents = new Queue<Action<CZKEM>>();

        internal bool EventsRegistered;

        public Action<int> OnVerify = delegate { };
        public Action<int, int, int, int, int, int, int, int, int, int> OnAttTransaction = delegate { };
        public Action<string, int, int, int, int, int, int, int, int, int, int> OnAttTransactionEx = delegate { };
        public Action<int> OnFingerFeature = delegate { };
        public Action<int, int, int, int> OnEnrollFinger = delegate { };
        public Action<int> OnHIDNum = delegate { };
        public Action OnConnected = delegate { };
        public Action OnDisConnected = delegate { };

        /// <summary>Ends a call: error 1 after a success, 0 when the terminal has no such data, -1 while not connected.</summary>
        private bool Done(bool success)
        {
            _lastError = success ? 1 : _terminal == null ? -1 : 0;
            return success;
        }

        /// <summary>Acts on the connected terminal; fails while not connected.</summary>
        private bool Do(Action<Terminal> action)
        {
            Terminal terminal = _terminal;
            if (terminal != null)
            {
                action(terminal);
            }

            _lastError = terminal != null ? 1 : -1;
            return terminal != null;
        }

        /// <summary>The connected terminal's user, or null.</summary>
        private TerminalUser Find(int enrollNumber)
        {
            TerminalUser user = null;
            if (_terminal != null)
            {
                _terminal.Users.TryGetValue(enrollNumber, out user);
            }

            return user;
        }

        private void Read(TerminalUser user, ref string name, ref string password, ref int privilege, ref bool enabled)
        {
            _userReadLast = user;
            name = user.Name;
            password = user.Password;
            privilege = user.Privilege;
            enabled = user.Enabled;
        }

        /// <summary>The terminal dropped this session (restart).</summary>
        internal void Dropped()
        {
            _terminal.Disconnect(this);
            _terminal = null;
            EventsRegistered = false;
        }

        public void GetLastError(ref int error)
        {
            error = _lastError;
        }

        public bool SetCommPassword(int password)
        {
            _commPassword = password;
            return true;
        }

        public bool Connect_Net(string ip, int port)
        {
            Terminal terminal = Terminal.At(ip, port);
            if (terminal == null || terminal.CommPassword != _commPassword)
            {
                _lastError = -1;
                return false;
            }

            _terminal = terminal;
            terminal.Connect(this);
            OnConnected();
            return Done(true);
        }

        public void Disconnect()
        {
            if (_terminal != null)
            {
                Dropped();
                OnDisConnected();
            }
        }

        /// <summary>
        /// This stub ignores the event mask, so any call registers the session for every event,
        /// unlike the SDK, where the mask's bits choose which events are raised.
        /// </summary>
        public bool RegEvent(int machineNumber, int eventMask)
        {
            return Do(t => EventsRegistered = true);
        }

        public bool ReadRTLog(int machineNumber)
        {
            return Do(t => t.MoveRealTimeBufferTo(_realTimeEvents));
        }

        public bool GetRTLog(int machineNumber)
        {
            bool found = _terminal != null && _realTimeEvents.Count > 0;
            if (found)
            {
                _realTimeEvents.Dequeue()(this);
            }

            return Done(found);
        }

        public bool EnableDevice(int machineNumber, bool enable)
        {
            return Do(t => t.Enabled = enable);
        }

        public bool RestartDevice(int machineNumber)
        {
            return Do(t => t.Restart());
        }

        public bool RefreshData(int machineNumber)
        {
            // Nothing is refreshed in this stub, which only reports whether a terminal is
            // connected and writes to the terminal at once, unlike the SDK, where this call makes
            // the terminal refresh its stored data after uploads.
            return Done(_terminal != null);
        }

        public bool CancelOperation()
        {
            return Do(t => t.StopEnroll());
        }

        public bool StartIdentify()
        {
            return Do(t => t.StopEnroll());
        }

        public bool StartEnroll(int userId, int fingerId)
        {
            return Do(t => t.StartEnroll(userId, fingerId));
        }

        public bool SetDeviceTime2(int machineNumber, int year, int month, int day, int hour, int minute, int second)
        {
            return Do(t => t.Clock = new DateTime(year, month, day, hour, minute, second));
        }

        public bool GetDeviceInfo(int machineNumber, int info, ref int value)
        {
            int stored = 0;
            bool success = _terminal != null && _terminal.Info.TryGetValue(info, out stored);
            if (success)
            {
                value = stored;
            }

            return Done(success);
        }

        /// <summary>Counts from the terminal's data: 1 admins, 2 users, 3 templates, 6 attendance records.</summary>
        public bool GetDeviceStatus(int machineNumber, int status, ref int value)
        {
            int count = -1;
            if (_terminal != null)
            {
                switch (status)
                {
                    case 1: count = _terminal.Users.Values.Count(u => u.Privilege > 0); break;
                    case 2: count = _terminal.Users.Count; break;
                    case 3: count = _terminal.Users.Values.Sum(u => u.Templates.Count); break;
                    case 6: count = _terminal.Log.Count; break;
                }
            }

            if (count >= 0)
            {
                value = count;
            }

            return Done(count >= 0);
        }

        public bool GetFirmwareVersion(int machineNumber, ref string version)
        {
            if (_terminal != null)
            {
                version = _terminal.Firmware;
            }

            return Done(_terminal != null);
        }

        public bool GetProductCode(int machineNumber, out string productCode)
        {
            productCode = _terminal == null ? string.Empty : _terminal.ProductCode;
            return Done(_terminal != null);
        }

        public bool Beep(int delay)
        {
            return Do(t => t.LastBeep = delay);
        }

        public bool PlayVoiceByIndex(int index)
        {
            return Do(t => t.LastVoice = index);
        }

        public bool ClearLCD()
        {
            return Do(t => t.LcdText = string.Empty);
        }

        public bool WriteLCD(int row, int column, string text)
        {
            // This stub ignores row and column and replaces the whole display text, unlike the
            // SDK, which writes the text at that row and column.
            return Do(t => t.LcdText = text);
        }

        public bool ACUnlock(int machineNumber, int delay)
        {
            return Do(t => t.LastUnlockDelay = delay);
        }

        public bool ClearAdministrators(int machineNumber)
        {
            return Do(t =>
            {
                foreach (TerminalUser user in t.Users.Values)
                {
                    user.Privilege = 0;
                }
            });
        }

        public bool ClearGLog(int machineNumber)
        {
            return Do(t => t.Log.Clear());
        }

        /// <summary>Removes the records from startTime to endTime, both "yyyy-MM-dd HH:mm:ss".</summary>
        public bool DeleteAttlogBetweenTheDate(int machineNumber, string startTime, string endTime)
        {
            DateTime start = DateTime.ParseExact(startTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(endTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Do(t => t.Log.RemoveAll(r => r.Time >= start && r.Time <= end));
        }

        public bool ClearKeeperData(int machineNumber)
        {
            return Do(t =>
            {
                t.Users.Clear();
                t.Log.Clear();
            });
        }

        /// <summary>The card that SetUserInfo gives its users until another is set ("0": none).</summary>
        public bool SetStrCardNumber(string cardNumber)
        {
            return Do(t => _cardBuffer = cardNumber);
        }

        /// <summary>The card of the user read last.</summary>
        public bool GetStrCardNumber(out string cardNumber)
        {
            cardNumber = _userReadLast == null ? string.Empty : _userReadLast.Card;
            return Done(_terminal != null && _userReadLast != null);
        }

        public bool SetUserInfo(int machineNumber, int enrollNumber, string name, string password, int privilege, bool enabled)
        {
            return Do(t =>
            {
                TerminalUser user = t.User(enrollNumber);
                user.Name = name;
                user.Password = password;
                user.Privilege = privilege;
                user.Enabled = enabled;
                if (_cardBuffer != null)
                {
                    user.Card = _cardBuffer == "0" ? string.Empty : _cardBuffer;
                }
            });
        }

        public bool GetUserInfo(int machineNumber, int enrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
        {
            TerminalUser user = Find(enrollNumber);
            if (user != null)
            {
                Read(user, ref name, ref password, ref privilege, ref enabled);
            }

            return Done(user != null);
        }

        public bool EnableUser(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber, bool enable)
        {
            TerminalUser user = Find(enrollNumber);
            if (user != null)
            {
                user.Enabled = enable;
            }

            return Done(user != null);
        }

        public bool ReadAllUserID(int machineNumber)
        {
            return Do(t => _users = new Queue<KeyValuePair<int, TerminalUser>>(t.Users));
        }

        public bool ReadAllTemplate(int machineNumber)
        {
            // This stub only reports whether a terminal is connected, unlike the SDK, which reads
            // all templates into memory here; the stub's template getters read the terminal
            // directly instead.
            return Done(_terminal != null);
        }

        /// <summary>The next user read by ReadAllUserID; fails with error 0 after the last.</summary>
        public bool GetAllUserInfo(int machineNumber, ref int enrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
        {
            bool found = _terminal != null && _users.Count > 0;
            if (found)
            {
                KeyValuePair<int, TerminalUser> user = _users.Dequeue();
                enrollNumber = user.Key;
                Read(user.Value, ref name, ref password, ref privilege, ref enabled);
            }

            return Done(found);
        }

        public bool SetUserTmpExStr(int machineNumber, string enrollNumber, int fingerIndex, int flag, string template)
        {
            return Do(t => t.User(Convert.ToInt32(enrollNumber)).Templates[fingerIndex] = template);
        }

        /// <summary>A user's template for one finger, with the user's privilege.</summary>
        public bool GetUserTmpStr(int machineNumber, int enrollNumber, int fingerIndex, ref string template, ref int privilege)
        {
            TerminalUser user = Find(enrollNumber);
            string stored = null;
            bool found = user != null && user.Templates.TryGetValue(fingerIndex, out stored);
            if (found)
            {
                template = stored;
                privilege = user.Privilege;
            }

            return Done(found);
        }

        public bool GetUserTmpExStr(int machineNumber, string enrollNumber, int fingerIndex, out int flag, out string template, out int privilege)
        {
            template = string.Empty;
            privilege = 0;
            bool found = GetUserTmpStr(machineNumber, Convert.ToInt32(enrollNumber), fingerIndex, ref template, ref privilege);
            flag = found ? 1 : 0;
            return found;
        }

        public bool GetEnrollDataStr(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber,
            ref int machine, ref string template, ref int privilege)
        {
            bool found = GetUserTmpStr(machineNumber, enrollNumber, backupNumber, ref template, ref privilege);
            if (found)
            {
                machine = enrollMachineNumber;
            }

            return found;
        }

        /// <summary>Backup number 0-9 removes that finger's template, 12 removes the user.</summary>
        public bool DeleteEnrollData(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber)
        {
            TerminalUser user = Find(enrollNumber);
            return Done(user != null && (backupNumber == 12 ? _terminal.Users.Remove(enrollNumber) : user.Templates.Remove(backupNumber)));
        }

        public bool ReadGeneralLogData(int machineNumber)
        {
            return Do(t => _records = new Queue<AttendanceRecord>(t.Log));
        }

        public bool ReadAllGLogData(int machineNumber)
        {
            return ReadGeneralLogData(machineNumber);
        }

        /// <summary>The next record read by ReadGeneralLogData; fails with error 0 after the last.</summary>
        public bool GetGeneralExtLogData(int machineNumber, ref int enrollNumber, ref int verifyMode, ref int inOutMode,
            ref int year, ref int month, ref int day, ref int hour, ref int minute, ref int second, ref int workCode, ref int reserved)
        {
            bool found = _terminal != null && _records.Count > 0;
            if (found)
            {
                AttendanceRecord record = _records.Dequeue();
                enrollNumber = record.EnrollNumber;
                verifyMode = record.VerifyMethod;
                inOutMode = record.AttState;
                workCode = record.WorkCode;
                year = record.Time.Year;
                month = record.Time.Month;
                day = record.Time.Day;
                hour = record.Time.Hour;
                minute = record.Time.Minute;
                second = record.Time.Second;
            }

            return Done(found);
        }

        public bool SetTZInfo(int machineNumber, int index, string timeZone)
        {
            return Do(t => t.TimeZones[index] = timeZone);
        }

        public bool SetUserTZStr(int machineNumber, int enrollNumber, string timeZones)
        {
            return Do(t => t.User(enrollNumber).TimeZones = timeZones);
        }

        public bool SetGroupTZStr(int machineNumber, int group, string timeZones)
        {
            return Do(t => t.GroupTimeZones[group] = timeZones);
        }

        public bool SetUserGroup(int machineNumber, int enrollNumber, int group)
        {
            return Do(t => t.User(enrollNumber).Group = group);
        }
    }
}
