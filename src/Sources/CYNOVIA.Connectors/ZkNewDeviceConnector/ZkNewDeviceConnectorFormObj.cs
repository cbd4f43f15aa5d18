/*
 * Hosts the device's ActiveX control, created and wired to the handlers below in the designer
 * partial, inside a form, and relays every control event to the connector object given to the
 * constructor. Each handler passes the sender and event arguments on unchanged to the matching
 * CtrlBioComm_ method. The form also holds a Windows Forms timer that the connector can retune,
 * start and stop through three small methods.
 */
using System;
using System.Windows.Forms;
using AccessUtils;

namespace ZkNewDeviceConnectorForm {
  public partial class ZkNewDeviceConnectorFormObj : Form {
    /// <summary>
    /// Target of every event relay. It is set before InitializeComponent wires the handlers, so it
    /// is already in place when any handler runs; a null connector makes each handler throw
    /// NullReferenceException.
    /// </summary>
    private ZkNewDeviceConnectorForm _zkNewDeviceConnector;

    /// <summary>
    /// Gives outside code the hosted control itself, so device calls go to the same instance whose
    /// events arrive here.
    /// </summary>
    public Axzkemkeeper.AxCZKEM ZkRfidBioDevice {
      get { return _zkRfidDevice; }
    }

    public ZkNewDeviceConnectorFormObj(ZkNewDeviceConnectorForm zkNewDeviceConnector) {
      _zkNewDeviceConnector = zkNewDeviceConnector;
      InitializeComponent();
    }

    /// <summary>
    /// Interval is in milliseconds and the designer sets it to 1500. The Windows Forms timer
    /// rejects values below 1 with ArgumentOutOfRangeException.
    /// </summary>
    public void SetTimerInterval(int interval) {
      this.timerZkRfidDevice.Interval = interval;
    }

    /// <summary>
    /// Tick events are raised on the form's UI thread. They only start arriving once Enabled is
    /// true.
    /// </summary>
    public void EnableTimer() {
      this.timerZkRfidDevice.Enabled = true;
    }

    public void DisableTimer() {
      this.timerZkRfidDevice.Enabled = false;
    }

    private void timerZkRfidDevice_Tick(object sender, EventArgs e) {

    }

    /// <summary>
    /// The remaining handlers follow one pattern: one device event goes to one connector method
    /// with the same sender and arguments.
    /// </summary>
    private void _zkRfidBioDevice_OnAlarm(object sender, Axzkemkeeper._IZKEMEvents_OnAlarmEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnAlarm(sender, e);
    }

    private void _zkRfidBioDevice_OnAttTransaction(object sender, Axzkemkeeper._IZKEMEvents_OnAttTransactionEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnAttTransaction(sender, e);
    }

    private void _zkRfidBioDevice_OnAttTransactionEx(object sender, Axzkemkeeper._IZKEMEvents_OnAttTransactionExEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnAttTransactionEx(sender, e);
    }

    private void _zkRfidBioDevice_OnConnected(object sender, EventArgs e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnConnected(sender, e);
    }

    private void _zkRfidBioDevice_OnDeleteTemplate(object sender, Axzkemkeeper._IZKEMEvents_OnDeleteTemplateEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnDeleteTemplate(sender, e);
    }

    private void _zkRfidBioDevice_OnDisConnected(object sender, EventArgs e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnDisConnected(sender, e);
    }

    private void _zkRfidBioDevice_OnDoor(object sender, Axzkemkeeper._IZKEMEvents_OnDoorEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnDoor(sender, e);
    }

    private void _zkRfidBioDevice_OnEMData(object sender, Axzkemkeeper._IZKEMEvents_OnEMDataEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnEMData(sender, e);
    }

    private void _zkRfidBioDevice_OnEmptyCard(object sender, Axzkemkeeper._IZKEMEvents_OnEmptyCardEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnEmptyCard(sender, e);
    }

    private void _zkRfidBioDevice_OnEnrollFinger(object sender, Axzkemkeeper._IZKEMEvents_OnEnrollFingerEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnEnrollFinger(sender, e);
    }

    private void _zkRfidBioDevice_OnFinger(object sender, EventArgs e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnFinger(sender, e);
    }

    private void _zkRfidBioDevice_OnFingerFeature(object sender, Axzkemkeeper._IZKEMEvents_OnFingerFeatureEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnFingerFeature(sender, e);
    }

    private void _zkRfidBioDevice_OnHIDNum(object sender, Axzkemkeeper._IZKEMEvents_OnHIDNumEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnHIDNum(sender, e);
    }

    private void _zkRfidBioDevice_OnKeyPress(object sender, Axzkemkeeper._IZKEMEvents_OnKeyPressEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnKeyPress(sender, e);
    }

    private void _zkRfidBioDevice_OnNewUser(object sender, Axzkemkeeper._IZKEMEvents_OnNewUserEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnNewUser(sender, e);
    }

    private void _zkRfidBioDevice_OnVerify(object sender, Axzkemkeeper._IZKEMEvents_OnVerifyEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnVerify(sender, e);
    }

    private void _zkRfidBioDevice_OnWriteCard(object sender, Axzkemkeeper._IZKEMEvents_OnWriteCardEvent e) {
      this._zkNewDeviceConnector.CtrlBioComm_OnWriteCard(sender, e);
    }
  }
}
