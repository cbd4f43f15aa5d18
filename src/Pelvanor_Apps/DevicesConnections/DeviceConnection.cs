/*
 * Defines an abstract base for device connectors. It keeps the device's id, name, address, port,
 * password and machine number in protected fields, and it exposes delegate fields through which a
 * connector reports punches, fingerprints, cards, errors and connection changes. It declares the
 * device operations as abstract members for each connector to implement. Only two members have
 * bodies here: one turns the protected _lastError code into a Portuguese message through a fixed
 * table, and the other joins an ArrayList into the colon-separated list format. Nothing in this
 * class sets _lastError, so the message reflects whatever a derived connector last stored there,
 * and ErrorConnecting until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace DeviceConnections
{
    /// <summary>
    /// Classe base de todos os conectores de leitores do sistema de ponto: guarda os dados do leitor,
    /// os eventos que o conector produz e as operações que cada conector implementa
    /// </summary>
    public abstract class DeviceConnection
    {
        #region Atributos
        /// <summary>
        /// Maps each LastError value to the message shown to the user, and all 32 enum members have
        /// an entry. A member added to LastError without an entry here, or an integer cast to
        /// LastError outside its range, makes GetStringFromLastError throw KeyNotFoundException.
        /// The table is static and readonly, so it is built once and shared by every connector.
        /// </summary>
        private static readonly Dictionary<LastError, string> _lastErrorMessages = new Dictionary<LastError, string>
        {
            { LastError.ErrorConnecting, "Erro ao conectar com o leitor." },
            { LastError.ErrorDisconnecting, "Erro ao desconectar do leitor." },
            { LastError.ErrorDeviceInitializing, "Erro ao inicializar o leitor: operação não suportada." },
            { LastError.ErrorEnablingDevice, "Erro ao habilitar/desabilitar o leitor." },
            { LastError.ErrorRestartingDevice, "Erro ao reiniciar o leitor." },
            { LastError.ErrorClearAdmis, "Erro ao remover os administradores do leitor." },
            { LastError.ErrorClearLog, "Erro ao apagar as marcações do leitor." },
            { LastError.ErrorClearData, "Erro ao apagar os dados do leitor." },
            { LastError.ErrorSetDeviceTime, "Erro ao acertar o horário do leitor." },
            { LastError.ErrorCancelOperation, "Erro ao cancelar a operação no leitor." },
            { LastError.ErrorIdentifyMode, "Erro ao colocar o leitor em modo de identificação." },
            { LastError.ErrorEnrollUser, "Erro ao iniciar o cadastro da digital." },
            { LastError.ErrorGetUserInfo, "Erro ao obter os dados do colaborador." },
            { LastError.ErrorGetUserInfoForKhepos, "Erro ao obter os colaboradores do leitor." },
            { LastError.ErrorGetDeviceInfo, "Erro ao obter as informações do leitor." },
            { LastError.ErrorGetFirmware, "Erro ao obter a versão do firmware do leitor." },
            { LastError.ErrorProductCode, "Erro ao obter o código do produto do leitor." },
            { LastError.ErrorSoundBeep, "Erro ao emitir o bipe no leitor." },
            { LastError.ErrorPlaySound, "Erro ao tocar o som no leitor." },
            { LastError.ErrorClearLCD, "Erro ao limpar o visor do leitor." },
            { LastError.ErrorWriteLCD, "Erro ao escrever no visor do leitor." },
            { LastError.ErrorGetDeviceStatus, "Erro ao obter o estado do leitor." },
            { LastError.ErrorGetGeneralLog, "Erro ao obter as marcações do leitor." },
            { LastError.ErrorDeleteUser, "Erro ao remover a digital ou o colaborador do leitor." },
            { LastError.ErrorGetEnrollStr, "Erro ao obter a digital do colaborador." },
            { LastError.ErrorSetCardNumber, "Erro ao gravar o crachá no leitor." },
            { LastError.ErrorDisableRealTimeReads, "Erro ao liberar as marcações do buffer do leitor." },
            { LastError.ErrorUnlockDoor, "Erro ao abrir a porta." },
            { LastError.ErrorSetUserTZ, "Erro ao gravar os horários de acesso no leitor." },
            { LastError.ErrorSetEnrollData, "Erro ao gravar a digital no leitor." },
            { LastError.ErrorSetUserInfo, "Erro ao gravar o colaborador no leitor." },
            { LastError.ErrorAccessTimeZoneOfUserInDevice, "Erro ao gravar o período de acesso no leitor." }
        };

        /// <summary>
        /// Id, name and ip are the same three values that each DeviceConnEventArgs carries to
        /// subscribers.
        /// </summary>
        protected string _idDevice;
        protected string _name;
        protected string _ip;
        protected int _password;
        protected int _port;
        protected int _machineNumber;
        /// <summary>
        /// Starts as false, and nothing in this class changes it. CheckConnection is abstract, so
        /// whether it reads this flag depends on the derived connector.
        /// </summary>
        protected bool _connected;
        /// <summary>
        /// Defaults to ErrorConnecting, the first LastError member with value 0.
        /// GetStringFromLastError therefore returns the connecting message before any error has
        /// been stored.
        /// </summary>
        protected LastError _lastError;
        /// <summary>
        /// GetStringFromLastError does not read this field; it builds its text only from
        /// _lastError.
        /// </summary>
        protected string _lastErrorString;
        /// <summary>
        /// Each of these two enums has a single member, so these fields hold ZKNEW and ZK_NEW even
        /// when never assigned, because both are the zero value.
        /// </summary>
        protected DevicesType _deviceType;
        protected TimeTrackDevicesType _timeTrackDeviceType;
        /// <summary>
        /// Not set by the constructor, so it stays 0 until a derived connector assigns it.
        /// </summary>
        protected int _timerBufferInterval;
        /// <summary>
        /// Not created here, so it stays null until a derived connector assigns it. Indexing it
        /// before then throws NullReferenceException.
        /// </summary>
        protected Hashtable _kspIdDevRelations;
        #endregion

        #region Eventos
        /// <summary>Marcação verificada pelo leitor</summary>
        public EventHandler<DeviceConnVerifyEventArgs> UserVerify = delegate { };

        /// <summary>Digital não reconhecida pelo leitor</summary>
        public EventHandler<DeviceConnNotVerifyEventArgs> UserNotVerify = delegate { };

        /// <summary>Digital lida no sensor do leitor</summary>
        public EventHandler<FingerEventArgs> FingerOnDevice = delegate { };

        /// <summary>Resultado do cadastro de uma digital no leitor</summary>
        public EventHandler<EnrollFingerEventArgs> EnrollFingerDevice = delegate { };

        /// <summary>Crachá lido pelo leitor</summary>
        public EventHandler<RFIDCardVerifyEventArgs> RFIDCardVerify = delegate { };

        /// <summary>Erro na comunicação com o leitor</summary>
        public EventHandler<DeviceConnErrorEventArgs> ErrorConnectingDevice = delegate { };

        /// <summary>Leitor conectado (recebe o id do leitor)</summary>
        public EventHandler<string> ConnectedDevice = delegate { };

        /// <summary>Leitor desconectado (recebe o id do leitor)</summary>
        public EventHandler<string> DisconnectedDevice = delegate { };
        #endregion

        #region Construtores
        /// <summary>
        /// Inicia uma nova instância da classe <see cref="DeviceConnection"/> com os dados de cadastro do leitor.
        /// </summary>
        protected DeviceConnection(string idDevice, string name, string location, int password, string ip, int port, bool enable,
            int machineNumber, bool timeDevice, bool accessDevice, bool isAdms, PushServer.PushServer pushServer,
            string serialNumber, bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion, bool needSentTwoCards,
            int numberToAddTwoCards, bool useGroups, int addHoursInDaylightSavings, int deviceTimeZone,
            int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice,
            int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
        {
            // The identity, password, address, port and machine number go to protected fields,
            // which derived connectors can read and change later.
            _idDevice = idDevice;
            _name = name;
            _password = password;
            _ip = ip;
            _port = port;
            _machineNumber = machineNumber;
            // The two hour offsets go to get-only properties. They can be set only here and stay
            // fixed for the connector's life.
            AddHoursInDaylightSavings = addHoursInDaylightSavings;
            ValueAddInSummerTime = valueAddInSummerTime;
        }
        #endregion

        #region Propriedades
        /// <summary>Horas somadas ao horário do leitor ao acertá-lo no horário de verão</summary>
        public int ValueAddInSummerTime { get; }

        /// <summary>Horas somadas às marcações feitas no horário de verão</summary>
        public int AddHoursInDaylightSavings { get; }
        #endregion

        #region Métodos
        /// <summary>
        /// Descrição, para o usuário, do último erro ocorrido
        /// </summary>
        /// <returns>Mensagem do erro</returns>
        public string GetStringFromLastError()
        {
            // Looks up the current _lastError in the static table. For example, after a derived
            // connector sets _lastError to LastError.ErrorUnlockDoor, this returns "Erro ao abrir
            // a porta.".
            return _lastErrorMessages[_lastError];
        }

        /// <summary>
        /// Monta uma lista no formato do leitor ZK: os valores separados por ':' (ex.: 1:2:3)
        /// </summary>
        /// <param name="values">Valores da lista</param>
        /// <returns>Lista formatada</returns>
        public string GetZKListFormatedString(ArrayList values)
        {
            // ToArray copies the values into an object array, and string.Join calls ToString on
            // each one. An ArrayList holding 1, 2 and 3 gives "1:2:3", a single value gives just
            // that value, and an empty list gives an empty string. A null list throws
            // NullReferenceException at ToArray.
            return string.Join(":", values.ToArray());
        }
        #endregion

        #region Métodos que devem ser implementados
        /// <summary>Conecta ao leitor via rede</summary>
        public abstract bool ConnectEthernet();

        /// <summary>Encerra a conexão com o leitor</summary>
        public abstract void Disconnect();

        public abstract bool CheckConnection();
        public abstract bool ConnectCOM();
        public abstract bool EnableDevice(bool enable);
        /// <summary>
        /// Overloaded further down by Restart(string idDevice). Any non-abstract connector has to
        /// implement both overloads.
        /// </summary>
        public abstract bool Restart();
        public abstract bool ClearAdministrators();
        /// <summary>
        /// Takes the same byPeriod, startDate and endDate triple as GetGeneralLogData.
        /// </summary>
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        public abstract bool CancelOperation();
        public abstract bool StartIdentifyMode();
        public abstract bool StartEnroll(int userId, int fingerID);
        /// <summary>
        /// First of three SetEnrollData overloads: this one takes the template as a string, the
        /// next adds templateBytes, and the one further down also adds versionFingerPrint.
        /// </summary>
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        /// <summary>
        /// This overload adds hasAccess and group between the card number and the time range. In
        /// both SetUserInfo overloads, the start and end times are strings.
        /// </summary>
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        /// <summary>
        /// The three flags correspond by name to the Fingers, Faces and Palms columns that
        /// AccessUtils.GenerateUserInformationTable defines, each of which holds a nested
        /// DataTable.
        /// </summary>
        public abstract DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm);
        /// <summary>
        /// GetDeviceInfo and GetDeviceStatus both take an int code and return an int. The meaning
        /// of each code belongs to the device SDK.
        /// </summary>
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract string FirmwareVersion();
        public abstract string ProductCode();
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract int GetDeviceStatus(int dwInfo);
        /// <summary>
        /// AccessUtils.GenerateGeneralLogTable builds a table with one row per punch, with the
        /// columns IdUser, VerifyMode, InOutMode, WorkCode, DateTime, CardNumber and DoorNumber.
        /// </summary>
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        /// <summary>
        /// AccessUtils.GenerateFingerStrTable builds a table with Machine, Template and Privilege
        /// columns, one row per template read.
        /// </summary>
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        /// <summary>
        /// Returns void, unlike most setters here, so a failure cannot show in a return value.
        /// LastError has an ErrorSetCardNumber member for this operation.
        /// </summary>
        public abstract void SetCardNumber(int index, uint cardNumber);
        public abstract bool RefreshData();
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        public abstract bool RemoveIDFromHashTable(string key);
        public abstract bool UnlockDoor(int delay, int doorNumber);
        /// <summary>
        /// SetUserTZ and SetGroupTZ take the time zone ids as an ArrayList, the same type that
        /// GetZKListFormatedString joins into the colon-separated form.
        /// </summary>
        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        /// <summary>
        /// weekTimeZone has the same name and type as the Hashtable that
        /// DayScheduleBlock.GetTZStringZK reads, which maps each DayOfWeek to an IList of blocks.
        /// </summary>
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        public abstract string ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();
        public abstract bool SwitchRelay(string idDevices, int doorNumber, bool activate);
        public abstract bool InitSDK();
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);
        /// <summary>
        /// Three SetCompleteUserInfo overloads. The card is a uint in the first two and a string in
        /// the third. Faces are a byte array in the first two and a DataTable in the third. The
        /// second and third add scheduleGroup.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces);
        public abstract DataTable GetNewRecords();
        public abstract bool Restart(string idDevice);
        public abstract bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing);
        public abstract bool ReadCard();
        /// <summary>
        /// After idTimeZone, this takes three ints for each day from Sunday to Saturday and three
        /// ints for each of three holiday entries, 30 values in all.
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        public abstract string ReadCardWithReturn();
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// The only member here with an out parameter. C# requires an implementation to assign
        /// strResult on every path that returns normally, including the failures.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);
        public abstract bool SendInbioInformation();
        public abstract string ScreenShot(string path);
        public abstract bool SendTextLedPanel(int window, string text, string color, int font);
        public abstract bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height);
        public abstract bool SendPictureLedPanel(int window, int width, int height, string picture);
        public abstract bool SupremaRemoveDoor();
        public abstract bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType);
        public abstract bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout);
        public abstract bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper);
        /// <summary>
        /// Any non-abstract connector has to implement every member above, including those named
        /// for other device families, even when its device has no such function.
        /// </summary>
        public abstract bool ClearCountPeople();
        #endregion
    }
}
