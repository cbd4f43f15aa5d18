  using System.ComponentModel;
  using System.Windows.Forms;

namespace ZkNewDeviceConnectorForm {
    partial class ZkNewDeviceConnectorFormObj {

    /// <summary>
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form 디자이너에서 생성한 코드

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZkNewDeviceConnectorFormObj));
      this.timerZkRfidDevice = new System.Windows.Forms.Timer(this.components);
      this._zkRfidDevice = new Axzkemkeeper.AxCZKEM();
      ((System.ComponentModel.ISupportInitialize)(this._zkRfidDevice)).BeginInit();
      this.SuspendLayout();
      // 
      // timerZkRfidDevice
      // 
      this.timerZkRfidDevice.Interval = 1500;
      this.timerZkRfidDevice.Tick += new System.EventHandler(this.timerZkRfidDevice_Tick);
      // 
      // _zkRfidDevice
      // 
      this._zkRfidDevice.Enabled = true;
      this._zkRfidDevice.Location = new System.Drawing.Point(22, 12);
      this._zkRfidDevice.Name = "_zkRfidDevice";
      this._zkRfidDevice.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_zkRfidDevice.OcxState")));
      this._zkRfidDevice.Size = new System.Drawing.Size(192, 192);
      this._zkRfidDevice.TabIndex = 0;
      this._zkRfidDevice.OnHIDNum += new Axzkemkeeper._IZKEMEvents_OnHIDNumEventHandler(this._zkRfidBioDevice_OnHIDNum);
      this._zkRfidDevice.OnWriteCard += new Axzkemkeeper._IZKEMEvents_OnWriteCardEventHandler(this._zkRfidBioDevice_OnWriteCard);
      this._zkRfidDevice.OnEmptyCard += new Axzkemkeeper._IZKEMEvents_OnEmptyCardEventHandler(this._zkRfidBioDevice_OnEmptyCard);
      this._zkRfidDevice.OnDeleteTemplate += new Axzkemkeeper._IZKEMEvents_OnDeleteTemplateEventHandler(this._zkRfidBioDevice_OnDeleteTemplate);
      this._zkRfidDevice.OnFinger += new System.EventHandler(this._zkRfidBioDevice_OnFinger);
      this._zkRfidDevice.OnEMData += new Axzkemkeeper._IZKEMEvents_OnEMDataEventHandler(this._zkRfidBioDevice_OnEMData);
      this._zkRfidDevice.OnDoor += new Axzkemkeeper._IZKEMEvents_OnDoorEventHandler(this._zkRfidBioDevice_OnDoor);
      this._zkRfidDevice.OnKeyPress += new Axzkemkeeper._IZKEMEvents_OnKeyPressEventHandler(this._zkRfidBioDevice_OnKeyPress);
      this._zkRfidDevice.OnNewUser += new Axzkemkeeper._IZKEMEvents_OnNewUserEventHandler(this._zkRfidBioDevice_OnNewUser);
      this._zkRfidDevice.OnAttTransaction += new Axzkemkeeper._IZKEMEvents_OnAttTransactionEventHandler(this._zkRfidBioDevice_OnAttTransaction);
      this._zkRfidDevice.OnAttTransactionEx += new Axzkemkeeper._IZKEMEvents_OnAttTransactionExEventHandler(this._zkRfidBioDevice_OnAttTransactionEx);
      this._zkRfidDevice.OnAlarm += new Axzkemkeeper._IZKEMEvents_OnAlarmEventHandler(this._zkRfidBioDevice_OnAlarm);
      this._zkRfidDevice.OnConnected += new System.EventHandler(this._zkRfidBioDevice_OnConnected);
      this._zkRfidDevice.OnDisConnected += new System.EventHandler(this._zkRfidBioDevice_OnDisConnected);
      this._zkRfidDevice.OnVerify += new Axzkemkeeper._IZKEMEvents_OnVerifyEventHandler(this._zkRfidBioDevice_OnVerify);
      this._zkRfidDevice.OnEnrollFinger += new Axzkemkeeper._IZKEMEvents_OnEnrollFingerEventHandler(this._zkRfidBioDevice_OnEnrollFinger);
      this._zkRfidDevice.OnFingerFeature += new Axzkemkeeper._IZKEMEvents_OnFingerFeatureEventHandler(this._zkRfidBioDevice_OnFingerFeature);
      // 
      // ZkRfidDeviceConnectorFormObj
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 264);
      this.Controls.Add(this._zkRfidDevice);
      this.Name = "ZkRfidDeviceConnectorFormObj";
      this.Text = "ZkRfidDeviceConnectorFormObj";
      ((System.ComponentModel.ISupportInitialize)(this._zkRfidDevice)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.Timer timerZkRfidDevice;
    private Axzkemkeeper.AxCZKEM _zkRfidDevice;
    }
}
