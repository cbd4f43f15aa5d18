// Stand-in for ZKTeco's ActiveX control Axzkemkeeper.AxCZKEM (the Windows-only wrapper of the zkemkeeper SDK),
// which cannot be had here. A plain Control (Mono's AxHost cannot create a window) whose Connect_Net, RegEvent
// and Disconnect go to an inner stand-in CZKEM, whose events it raises as its own. Not ZKTeco's code.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using zkemkeeper;

namespace Axzkemkeeper
{
    public class _IZKEMEvents_OnVerifyEvent { public int userID; }
    public class _IZKEMEvents_OnFingerFeatureEvent { public int score; }
    public class _IZKEMEvents_OnHIDNumEvent { public int cardNumber; }
    public class _IZKEMEvents_OnEnrollFingerEvent { public int enrollNumber, fingerIndex, actionResult, templateLength; }

    /// <summary>What a punch event carries besides the enroll number.</summary>
    public abstract class _IZKEMEvents_TransactionEvent { public int attState, verifyMethod, year, month, day, hour, minute, second; }
    public class _IZKEMEvents_OnAttTransactionEvent : _IZKEMEvents_TransactionEvent { public int enrollNumber; }
    public class _IZKEMEvents_OnAttTransactionExEvent : _IZKEMEvents_TransactionEvent { public string enrollNumber; public int workCode; }

    // Events the host form subscribes that the stand-in terminal never raises.
    public class _IZKEMEvents_OnWriteCardEvent { }
    public class _IZKEMEvents_OnEmptyCardEvent { }
    public class _IZKEMEvents_OnDeleteTemplateEvent { }
    public class _IZKEMEvents_OnEMDataEvent { }
    public class _IZKEMEvents_OnDoorEvent { }
    public class _IZKEMEvents_OnKeyPressEvent { }
    public class _IZKEMEvents_OnNewUserEvent { }
    public class _IZKEMEvents_OnAlarmEvent { }

    public delegate void _IZKEMEvents_OnVerifyEventHandler(object sender, _IZKEMEvents_OnVerifyEvent e);
    public delegate void _IZKEMEvents_OnFingerFeatureEventHandler(object sender, _IZKEMEvents_OnFingerFeatureEvent e);
    public delegate void _IZKEMEvents_OnHIDNumEventHandler(object sender, _IZKEMEvents_OnHIDNumEvent e);
    public delegate void _IZKEMEvents_OnEnrollFingerEventHandler(object sender, _IZKEMEvents_OnEnrollFingerEvent e);
    public delegate void _IZKEMEvents_OnAttTransactionEventHandler(object sender, _IZKEMEvents_OnAttTransactionEvent e);
    public delegate void _IZKEMEvents_OnAttTransactionExEventHandler(object sender, _IZKEMEvents_OnAttTransactionExEvent e);
    public delegate void _IZKEMEvents_OnWriteCardEventHandler(object sender, _IZKEMEvents_OnWriteCardEvent e);
    public delegate void _IZKEMEvents_OnEmptyCardEventHandler(object sender, _IZKEMEvents_OnEmptyCardEvent e);
    public delegate void _IZKEMEvents_OnDeleteTemplateEventHandler(object sender, _IZKEMEvents_OnDeleteTemplateEvent e);
    public delegate void _IZKEMEvents_OnEMDataEventHandler(object sender, _IZKEMEvents_OnEMDataEvent e);
    public delegate void _IZKEMEvents_OnDoorEventHandler(object sender, _IZKEMEvents_OnDoorEvent e);
    public delegate void _IZKEMEvents_OnKeyPressEventHandler(object sender, _IZKEMEvents_OnKeyPressEvent e);
    public delegate void _IZKEMEvents_OnNewUserEventHandler(object sender, _IZKEMEvents_OnNewUserEvent e);
    public delegate void _IZKEMEvents_OnAlarmEventHandler(object sender, _IZKEMEvents_OnAlarmEvent e);

    /// <summary>The ActiveX control, hosted on a form.</summary>
    public class AxCZKEM : Control, ISupportInitialize
    {
        private readonly CZKEM _sdk = new CZKEM();

        public event EventHandler OnConnected;
        public event EventHandler OnDisConnected;
        /// <summary>
        /// Nothing in the constructor forwards an inner event to OnFinger, so this stub never
        /// raises it. The real control raises OnFinger when a finger is placed on the sensor, once
        /// events are registered.
        /// </summary>
        public event EventHandler OnFinger;
        public event _IZKEMEvents_OnVerifyEventHandler OnVerify;
        public event _IZKEMEvents_OnFingerFeatureEventHandler OnFingerFeature;
        public event _IZKEMEvents_OnHIDNumEventHandler OnHIDNum;
        public event _IZKEMEvents_OnEnrollFingerEventHandler OnEnrollFinger;
        public event _IZKEMEvents_OnAttTransactionEventHandler OnAttTransaction;
        public event _IZKEMEvents_OnAttTransactionExEventHandler OnAttTransactionEx;
        public event _IZKEMEvents_OnWriteCardEventHandler OnWriteCard;
        public event _IZKEMEvents_OnEmptyCardEventHandler OnEmptyCard;
        public event _IZKEMEvents_OnDeleteTemplateEventHandler OnDeleteTemplate;
        public event _IZKEMEvents_OnEMDataEventHandler OnEMData;
        public event _IZKEMEvents_OnDoorEventHandler OnDoor;
        public new event _IZKEMEvents_OnKeyPressEventHandler OnKeyPress;
        public event _IZKEMEvents_OnNewUserEventHandler OnNewUser;
        public event _IZKEMEvents_OnAlarmEventHandler OnAlarm;

        public AxCZKEM()
        {
            _sdk.OnConnected += () => OnConnected?.Invoke(this, EventArgs.Empty);
            _sdk.OnDisConnected += () => OnDisConnected?.Invoke(this, EventArgs.Empty);
            _sdk.OnVerify += userId => OnVerify?.Invoke(this, new _IZKEMEvents_OnVerifyEvent { userID = userId });
            _sdk.OnFingerFeature += score => OnFingerFeature?.Invoke(this, new _IZKEMEvents_OnFingerFeatureEvent { score = score });
            _sdk.OnHIDNum += card => OnHIDNum?.Invoke(this, new _IZKEMEvents_OnHIDNumEvent { cardNumber = card });
            _sdk.OnEnrollFinger += (enrollNumber, finger, result, length) => OnEnrollFinger?.Invoke(this,
                new _IZKEMEvents_OnEnrollFingerEvent { enrollNumber = enrollNumber, fingerIndex = finger, actionResult = result, templateLength = length });
            // The invalid argument is dropped here and on the next handler. The real
            // _IZKEMEvents_OnAttTransactionEvent and _IZKEMEvents_OnAttTransactionExEvent also
            // carry it as an isInValid field, which these stub classes lack.
            _sdk.OnAttTransaction += (enrollNumber, invalid, state, method, year, month, day, hour, minute, second) => OnAttTransaction?.Invoke(this,
                new _IZKEMEvents_OnAttTransactionEvent { enrollNumber = enrollNumber, attState = state, verifyMethod = method,
                    year = year, month = month, day = day, hour = hour, minute = minute, second = second });
            _sdk.OnAttTransactionEx += (enrollNumber, invalid, state, method, year, month, day, hour, minute, second, workCode) => OnAttTransactionEx?.Invoke(this,
                new _IZKEMEvents_OnAttTransactionExEvent { enrollNumber = enrollNumber, attState = state, verifyMethod = method,
                    year = year, month = month, day = day, hour = hour, minute = minute, second = second, workCode = workCode });
        }

        /// <summary>The control's persisted state; the stand-in keeps none.</summary>
        public AxHost.State OcxState { get; set; }

        public bool Connect_Net(string ip, int port)
        {
            return _sdk.Connect_Net(ip, port);
        }

        public bool RegEvent(int machineNumber, int eventMask)
        {
            return _sdk.RegEvent(machineNumber, eventMask);
        }

        public void Disconnect()
        {
            _sdk.Disconnect();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
