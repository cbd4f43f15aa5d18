/*
 * Connects the attendance software to a networked biometric terminal through the zkemkeeper CZKEM
 * COM control and fills in the DeviceConnection contract for it. The constructor creates the
 * control and subscribes handlers that turn verification, attendance, finger, enrollment and card
 * callbacks into base class events such as UserVerify and EnrollFingerDevice. Most overrides wrap
 * one SDK call in the same pattern: on an exception they store a LastError code, fill
 * _lastErrorString through GetStringFromLastError, raise ErrorConnectingDevice and return false,
 * null or an empty value. ConnectEthernet opens the link and registers for device events. Bulk
 * reads load data into the SDK and then pull records one by one, and _isReleasingMoviments lets
 * ReleaseMovimentsOnBuffer drain pending real-time records without the attendance handlers
 * reporting them.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccessUtils;
using Axzkemkeeper;
using DeviceConnections;
using PushServer;
using zkemkeeper;

namespace ZkNewDeviceConnectorForm
{
    /// <summary>
    /// Classe que implementa a comunicação com o leitor biométrico do tipo ZK utilizando o controle ActiveX (Via SDK)
    /// </summary>
	public partial class ZkNewDeviceConnectorForm : DeviceConnection
	{
		#region Atributos
        //control that represents the process of communication with the zkteco ActiveX

	    private bool _isReleasingMoviments;
	    /// <summary>
	    /// The COM control that every device operation goes through. It is created only when the
	    /// connector is built with isAdms false. Otherwise it stays null, and each wrapper that
	    /// touches it throws a NullReferenceException that lands in that method's own catch block.
	    /// </summary>
	    public CZKEM axCZKEM1; //instance control activeX
        #endregion

		#region Construtores
        
        /// <summary>
        /// Inicia uma nova instância da classe <see cref="ZkNewDeviceConnectorForm"/>.
		/// </summary>
		/// <param name="idDevice">Id do leitor</param>
		/// <param name="name">Nome do Leitor</param>
		/// <param name="location">Localleitor biométrico</param>
		/// <param name="password">Senha para comunicação</param>
		/// <param name="ip">Ip do leitor</param>
		/// <param name="port">Porta utilizada pelo leitor</param>
		/// <param name="enable">Verifica se leitor está ativado</param>
		/// <param name="machineNumber">Número do leitor</param>
		/// <param name="timeDevice">Classe utilizado apenas para setar o horário do leitor</param>
		/// <param name="accessDevice">Classe utilizado para comunicar com o leitor</param>
		/// <param name="isAdms">Sistema inicializado como administrador</param>
		/// <param name="pushServer">Instância do Push Server</param>
		/// <param name="serialNumber">Número de serie do leitor</param>
		/// <param name="deleteMovimentsAfterImport">Deletar movimentações do leitor</param>
		/// <param name="isIntegrated">Se o dispositivo está sendo usado em modo de integração</param>
		/// <param name="needCardConversion">se o leitor precisa converter o crachar ao receber as marcações</param>
		/// <param name="needSentTwoCards">leitor envia o mesmo crachá três vezes com 2 códigos diferentes, para corrigir isso o leitor tem essa opção habilitada </param>
        /// <param name="numberToAddTwoCards">número para somar ao crachá se o mesmo for enviado 3 vezes</param>
		/// <param name="useGroups">Indica se o dispositivo é inbiopro</param>
        /// <param name="addHoursInDaylightSavings">horas para serem adicionadas ao horário de marcação em caso de horário de verão</param>
        /// <param name="deviceTimeZone">Fuso horário do dispositivo</param>
        /// <param name="valueAddInSummerTime">Valor adicionado no horário de verão</param>
        /// <param name="timeAndAccessMovementDefinedInDevice">Se a movimentação do leitor é definida por horario </param>
        /// <param name="exclusiveTaskDevice">Se o leitor é um leitor de tarefa exclusiva</param>
        /// <param name="secondsToIgnoreMovementsFromIntegrationDevice">segundos para ignorar movimentações de outro leitor integrado</param>
        /// <param name="realTimeMovs">define se movimentações serao captadas por buffer ou em real time</param>
		public ZkNewDeviceConnectorForm(string idDevice, string name, string location, int password, string ip, int port, bool enable,
							 int machineNumber, bool timeDevice, bool accessDevice, bool isAdms, PushServer.PushServer pushServer,
                             string serialNumber, bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion, bool needSentTwoCards, 
                             int numberToAddTwoCards, bool useGroups, int addHoursInDaylightSavings, int deviceTimeZone, 
                             int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, 
                             int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
            :base(idDevice, name, location, password, ip, port, enable, machineNumber, timeDevice, accessDevice, isAdms,
            pushServer, serialNumber, deleteMovimentsAfterImport, isIntegrated, needCardConversion, needSentTwoCards, 
            numberToAddTwoCards, useGroups, 
            addHoursInDaylightSavings, deviceTimeZone, valueAddInSummerTime, timeAndAccessMovementDefinedInDevice,
            exclusiveTaskDevice, secondsToIgnoreMovementsFromIntegrationDevice, realTimeMovs)
		{   
            // When isAdms is true, the SDK control is never created and no callbacks are
            // subscribed, so none of the device handlers below fire for this instance.
            if (!isAdms) //controle ainda nao sera protegido pelo licencicamento apenas configurando modo administrador
	        {
	            axCZKEM1 = new CZKEM();
	            // Subscribes the verification, plain and extended attendance transaction, finger
	            // feature, finger enrollment and card-number callbacks. Each of these handlers
	            // forwards the data it receives to a base class event.
	            axCZKEM1.OnVerify += axCZKEM1_OnVerify;
	            axCZKEM1.OnAttTransaction += axCZKEM1_OnAttTransaction;
	            axCZKEM1.OnAttTransactionEx += axCZKEM1_OnAttTransactionEx;
	            axCZKEM1.OnFingerFeature += axCZKEM1_OnFingerFeature;
	            axCZKEM1.OnEnrollFinger += axCZKEM1_OnEnrollFinger;
	            axCZKEM1.OnHIDNum += axCZKEM1_OnHIDNum;
	        }

            // The connector starts with attendance callbacks active. Only ReleaseMovimentsOnBuffer
            // sets the flag to true, and only while it drains the real-time buffer.
            _isReleasingMoviments = false;
		    // These are inherited fields, not declared in this class. The constructor fixes them
		    // for the ZK_NEW connector: 30000 goes into the buffer timer interval, and the device
		    // ID relation table starts empty.
		    _deviceType = DevicesType.ZKNEW;
            _timeTrackDeviceType = TimeTrackDevicesType.ZK_NEW;
            _timerBufferInterval = 30000;
            _kspIdDevRelations = new Hashtable();
        }
		#endregion

		#region Eventos dos Dispositivos
        /// <summary>
        /// Trata o evento do leitor quando um dedo é lido no sensor
        /// </summary>
        private void axCZKEM1_OnFinger()
		{
		}

        /// <summary>
        /// Trata o evento do leitor quando uma marcação verificada é enviada pelo leitor
        /// </summary>
        /// <param name="iUserID">Id do colaborador que efetuou marcação</param>
        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.UserNotVerify"/>
        /// </remarks>
		private void axCZKEM1_OnVerify(int iUserID)
		{
            // The control reports -1 for a failed verification, and any other user ID raises
            // nothing from this handler. The callback carries no time, so the event is stamped
            // with the PC's local clock at the moment it is handled.
            if (iUserID == -1)
            {
                DateTime dt = DateTime.Now;
                UserNotVerify(this, new DeviceConnNotVerifyEventArgs(_idDevice, _name, _ip, dt));
            }
		}

        /// <summary>
        /// Trata o evento do leitor quando uma marcação (card) é enviada pelo leitor
        /// </summary>
        /// <param name="EnrollNumber">Id do colaborador que efetuou marcação card</param>
        /// <param name="IsInValid">Verificar se a digital é válida</param>
        /// <param name="AttState">Identifica se foi digital/senha</param>
        /// <param name="VerifyMethod">Metódo de verificação da marcação</param>
        /// <param name="Year">Ano</param>
        /// <param name="Month">Mês</param>
        /// <param name="Day">Dia</param>
        /// <param name="Hour">Hora</param>
        /// <param name="Minute">Minuto</param>
        /// <param name="Second">Segundo</param>
        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.UserVerify"/>
        /// </remarks>
		private void axCZKEM1_OnAttTransaction(int EnrollNumber, int IsInValid, int AttState, int VerifyMethod,
                                               int Year, int Month, int Day, int Hour, int Minute, int Second)
		{
            // While ReleaseMovimentsOnBuffer drains the device's real-time log, transactions are
            // dropped here so that buffered marks are not reported as fresh verifications.
            if (_isReleasingMoviments)
                return;

			// Builds the mark time from the device's fields as they arrive, with no time-zone or
			// daylight-saving adjustment. The work code is reported as "0", and the remaining
			// event fields get the fixed values "-1", -1 and -1.
			DateTime dt = new DateTime( Year, Month, Day, Hour, Minute, Second);
			UserVerify(this, new DeviceConnVerifyEventArgs(_idDevice, _name, _ip, EnrollNumber, VerifyMethod, 
                dt, AttState, "0", "-1", -1, -1));  
		}
        
        /// <summary>
        /// Trata o evento do leitor quando uma marcação (card) é enviada pelo leitor (com mascara de 32bits)
        /// </summary> 
        /* Param No.	1	            2	                      3	     4	       5-9	  10-11
           Parameter	EnrollNumber	Work Code (incompatible)  AttState	        year,month,day,hour and minute      FingerPrintPosition
                                        
        Param No.	12	13	14	15	      16	17	18	19	0x3F Mask
           Parameter Maskk	
         *int Event_outTimeMask
         *int Event_inTimeMask
         *int Event_lateMask
         *int Event_earlyMask
         *int Event_leaveMask
         *int Event_othersMask
         *int Event_sessionMask[4] -> Rest
         * byte bFingerPrintPosition --> RFID(Cartão Prox) = 0xFF 
         * 
        */

        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.UserVerify"/>
        /// </remarks>
        private void axCZKEM1_OnAttTransactionEx(string sEnrollNumber, int iIsInValid, int iAttState, int iVerifyMethod, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond, int iWorkCode)
		{
            // Same early exit as the plain transaction handler, which keeps drained buffer records
            // out of UserVerify.
            if (_isReleasingMoviments)
            {
                return;
            }

		    // The extended callback delivers the enroll number as a string. If it does not parse
		    // as an int, the exception is swallowed and the user ID stays -1. For example, "0042"
		    // becomes 42, while "A12" or an empty string leaves -1.
		    int idUsuario = -1;
            try
            {
                idUsuario = Convert.ToInt32(sEnrollNumber);
            }
            catch
            {
            }
			// The time is taken from the device fields unchanged. iWorkCode is forwarded as
			// decimal text, so a work code of 5 is sent as "5", whereas the plain handler always
			// sends "0".
			DateTime dt = new DateTime(iYear,iMonth, iDay, iHour, iMinute, iSecond);
			UserVerify(this, new DeviceConnVerifyEventArgs(_idDevice, _name, _ip, idUsuario, iVerifyMethod, dt, iAttState, 
                iWorkCode.ToString(), "-1", -1, -1));

		}

        /// <summary>
        /// Trata o evento do leitor ao efetuar uma leitura de um digital
        /// </summary>
        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.FingerOnDevice"/>
        /// </remarks>
		private void axCZKEM1_OnFingerFeature(int iScore)
		{
			// Forwards the score reported for the finger read unchanged, with no filtering on its
			// value.
			FingerOnDevice(this, new FingerEventArgs(_idDevice, _name, _ip, iScore));
		}

        /// <summary>
        /// Trata o evento do leitor ao cadastrar uma digital 
        /// </summary>
        /// <param name="iEnrollNumber">Id do colaborador</param>
        /// <param name="iFingerIndex"></param>
        /// <param name="iActionResult">Resultado da ação</param>
        /// <param name="iTemplateLength">Tamanho do template da digital</param>
        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.EnrollFingerDevice"/>
        /// </remarks>
		private void axCZKEM1_OnEnrollFinger(int iEnrollNumber, int iFingerIndex, int iActionResult, int iTemplateLength)
		{
			string msgResultado = string.Empty;

			// Maps the SDK action result to a Portuguese message. The raw code is still passed in
			// the event, so subscribers can test it directly. Code 0 maps to success, 4 to
			// inconsistent captures, 5 to a repeated finger and 6 to an operation cancelled on the
			// device.
			switch (iActionResult)
			{
				case 0:  // Success
					msgResultado = "Impressão digital adicionada com sucesso!";
					break;
				case 4:  //The captured figerprint images
                    msgResultado = "Impressões digitais incoerentes!";
					break;

				case 5: //re-enroll
                    msgResultado = "Impressão digital repetida!";
					break;

				case 6: // Operation cancelled on the device
                    msgResultado = "Operação cancelada no dispositivo.";
					break;

				default: 
                    // msgResultado is still empty when this runs, so every unknown code, for
                    // example 3, yields the same text ending in "-- " with nothing after it.
                    msgResultado = "Impossível identificar resultado -- " + msgResultado;					
					break;
			}			

			// The event time is the PC's current time rather than a device time, and the last
			// argument is always an empty string.
			EnrollFingerDevice(this, new EnrollFingerEventArgs(_idDevice, _name, _ip, iEnrollNumber, iFingerIndex, iTemplateLength, 
                      msgResultado, DateTime.Now, iActionResult, string.Empty));
		}

        /// <summary>
        /// Trata o evento do leitor ao remover o template de uma digital do leitor
        /// </summary>
        /// <param name="iEnrollNumber">Número da identificador da digital (fingerIndex)</param>
        /// <param name="iFingerIndex">Número do dedo correspondente da digital</param>
		private void axCZKEM1_OnDeleteTemplate(int iEnrollNumber, int iFingerIndex)
		{
		}

        /// <summary>
        /// Trata o evento do leitor ao criar um novo usuário no leitor
        /// </summary>
        /// <param name="iEnrollNumber">Id do usuário criado</param>
		private void axCZKEM1_OnNewUser(int iEnrollNumber)
		{
		}

        /// <summary>
        /// Trata o evento do leitor ao identificar um RFID
        /// </summary>
        /// <param name="iCardNumber">Número do RFID</param>
        /// <remarks>
        /// Produz o evento <see cref="DeviceConnections.DeviceConnection.RFIDCardVerify"/>
        /// </remarks>
		private void axCZKEM1_OnHIDNum(int iCardNumber)
		{
			// The SDK passes the card number as a signed int, and the unchecked cast reinterprets
			// its bits as uint so that large card numbers come out positive. For example, -1
			// becomes 4294967295 and -2 becomes 4294967294, while 123456 stays 123456.
			RFIDCardVerify(this, new RFIDCardVerifyEventArgs(_idDevice, _name, _ip, unchecked((uint)iCardNumber)));
		}

        /// <summary>
        /// Trata o evento do leitor ao disparar alarme
        /// </summary> 
        /* 
         * * AlarmType (1 byte) Alarm Type: 0 = tentativa errada, 1 = barulho (excede o critério contra sabotagem), 
          2 = dedo coação, 3 = porta aberta, 4 = arrombamento, 5 = ao fechar pela parte de fora, 6 = ao ficar 
         * tempo demais com porta aberta, 7 = queda, 8 = 535, 9 = calduc, 10 = desmontado, 11 = senha errada vezes 
         * demais, 12 = falha de alarme de ativos.
         * 13 = não está fechado, 14 = tempo limite de ficar parado, 15 = tempo limite expirado, 16 = tempo nao registrado
         * 17 = Errado, 18 = Alarm clean, 19 = Bateria fraca desligar, 20 = Mov Simples, 21 = Sensibilidade Baixa
         * 22 = MondeOnButton, 23 = MoveOffButton, 26 = senha de coação verificada
         * 
         * -iEnrollNumber	Enrolled number uploaded by the alarm. -1 represents normal status.
        -iVerified	Verification type.
        -iDoorID	Door ID uploaded from alarm. 0 represents normal
                                */
		private void axCZKEM1_OnAlarm(int iAlarmType, int iEnrollNumber, int iVerified)
		{
		}

        /// <summary>
        /// Trata o evento do leitor para sensor de porta
        /// </summary>
        /// <param name="iEventType">
        /// Tipo do evento: 1 indica que o dispositivo está ligado, 2 indica que o dispositivo está desligado, 3 indica que está em modo alarme, 4 indica que está em modo duress ( coação)
        /// </param>
		private void axCZKEM1_OnDoor(int iEventType)
		{
		}

        /// <summary>
        /// Trata o evento do leitor ao estar ligado para ler RFID
        /// </summary>
        /// <param name="iActionResult">Retorno do dispositivo, 0 indica sucesso e –3 erro (Tempo Limite)</param>
		private void axCZKEM1_OnEmptyCard(int iActionResult)
		{
		}

        /// <summary>
        /// Trata o evento do leitor ao converter um ID em RFID
        /// </summary>
        /// <param name="iEnrollNumber">Id do usuário</param>
        /// <param name="iActionResult">Resultado da conversão</param>
        /// <param name="iLength">Tamanho do cartão(RFID)</param>
		private void axCZKEM1_OnWriteCard(int iEnrollNumber, int iActionResult, int iLength)
		{
		}
        #endregion

        #region Outros Eventos dos Dispositivos

        ///<inheritdoc />
	    public void CtrlBioComm_OnAlarm(object sender, _IZKEMEvents_OnAlarmEvent e)
		{
				// Alarm notifications are ignored here; the handler returns without raising any
				// event.
				return ;	
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnAttTransaction(object sender, _IZKEMEvents_OnAttTransactionEvent e)
		{
            // Event-args form of the plain attendance handler. It honours the same drain flag, so
            // buffered records are not reported while ReleaseMovimentsOnBuffer runs.
            if (_isReleasingMoviments)
                return;

            DateTime dt = new DateTime                 (e.year, e.month, e.day, e.hour,
                                                        e.minute, e.second);
            // Unlike axCZKEM1_OnAttTransaction, this form reports the work code as "-1" rather
            // than "0". The timestamp is built from the event fields with no adjustment.
            UserVerify(this, new DeviceConnVerifyEventArgs(_idDevice, _name, _ip, e.enrollNumber, 
                                                            e.verifyMethod,
                                                            dt,
                                                            e.attState, "-1", "-1", -1, -1));
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnAttTransactionEx(object sender, _IZKEMEvents_OnAttTransactionExEvent e)
		{
            // Same drain check as the other transaction handlers.
            if (_isReleasingMoviments)
                return;

            DateTime dt = new DateTime(e.year, e.month, e.day, e.hour,
                                       e.minute, e.second);
            // The enroll number string is converted with Convert.ToInt32 directly, without the
            // try/catch fallback to -1 that axCZKEM1_OnAttTransactionEx uses. The work code goes
            // out as decimal text.
            UserVerify(this, new DeviceConnVerifyEventArgs(_idDevice, _name, _ip, 
                                                                    Convert.ToInt32( e.enrollNumber), 
                                                                    e.verifyMethod, dt,
                                                                    e.attState, 
                                                                    e.workCode.ToString(),
                                                                    "-1", -1, -1));
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnConnected(object sender, EventArgs e)
		{
            // Raises ConnectedDevice with the incoming sender rather than this, then marks the
            // connection as up.
            ConnectedDevice(sender, _idDevice);
            _connected = true;
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnDeleteTemplate(object sender, _IZKEMEvents_OnDeleteTemplateEvent e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnDisConnected(object sender, EventArgs e)
		{
            // Mirrors CtrlBioComm_OnConnected: it raises DisconnectedDevice with the incoming
            // sender and then clears _connected.
            DisconnectedDevice(sender, _idDevice);
		    _connected = false;
        }

        ///<inheritdoc />
	    public void CtrlBioComm_OnDoor(object sender, _IZKEMEvents_OnDoorEvent e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnEMData(object sender, _IZKEMEvents_OnEMDataEvent e)
		{
			// EM card data is ignored; nothing is raised.
			return ;	
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnEmptyCard(object sender, _IZKEMEvents_OnEmptyCardEvent e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnEnrollFinger(object sender, _IZKEMEvents_OnEnrollFingerEvent e)
		{
            string msgResultado = string.Empty;

			// Maps action result codes to messages exactly as axCZKEM1_OnEnrollFinger does. Keep
			// the two switch blocks in step when a code is added, so both handlers report the same
			// text.
			switch (e.actionResult)
			{
				case 0:  // Success
                    msgResultado = "Impressão digital adicionada com sucesso!";
					break;
				case 4:  //The captured figerprint images
                    msgResultado = "Impressões digitais incoerentes!";
					break;

				case 5: //re-enroll
                    msgResultado = "Impressão digital repetida!";
					break;

				case 6: // Operation cancelled on the device
                    msgResultado = "Operação cancelada no dispositivo.";
					break;

				default: 
                    // As in the other enrollment handler, msgResultado is empty here, so an
                    // unknown code gets only the fixed prefix.
                    msgResultado = "Impossível identificar resultado -- " + msgResultado;					
					break;
			}			

			// The values come from the event-args object, and the timestamp is the PC's clock at
			// handling time.
			EnrollFingerDevice(this, new EnrollFingerEventArgs(_idDevice, _name, _ip, e.enrollNumber, e.fingerIndex, e.templateLength, 
                      msgResultado, DateTime.Now, e.actionResult, string.Empty));
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnFinger(object sender, EventArgs e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnFingerFeature(object sender, _IZKEMEvents_OnFingerFeatureEvent e)
		{
            // Forwards the score from the event arguments unchanged.
            FingerOnDevice(this, new FingerEventArgs(_idDevice, _name, _ip, e.score));
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnHIDNum(object sender, _IZKEMEvents_OnHIDNumEvent e)
		{
            // Same signed-to-unsigned reinterpretation as axCZKEM1_OnHIDNum, so a card number of
            // -1 is reported as 4294967295.
            RFIDCardVerify(this, new RFIDCardVerifyEventArgs(_idDevice, _name, _ip,unchecked((uint)e.cardNumber)));
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnKeyPress(object sender, _IZKEMEvents_OnKeyPressEvent e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnNewUser(object sender, _IZKEMEvents_OnNewUserEvent e)
		{
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnVerify(object sender, _IZKEMEvents_OnVerifyEvent e)
		{
            // Only a userID of -1 produces UserNotVerify. It is stamped with local time because no
            // device time is supplied.
            if (e.userID == -1)
            {

                DateTime dt = DateTime.Now;
                UserNotVerify(this, new DeviceConnNotVerifyEventArgs(_idDevice, _name, _ip, dt));
            }
		}

        ///<inheritdoc />
	    public void CtrlBioComm_OnWriteCard(object sender, _IZKEMEvents_OnWriteCardEvent e)
		{
		}

        #endregion

        #region Implementações

        /// <summary>
        /// Verifica se o leitor está conectado ao software de leitura de ponto
        /// </summary>
        /// <returns>Retorna se comunicação foi estabelecida</returns>
        public override bool CheckConnection()
        {
            bool retorno = false;
            try
            {
                // Reports a live link when ReadRTLog succeeds for this machine number. Unlike
                // CheckConnect, it leaves any real-time records in the SDK buffer unread. Any
                // exception, including one from a null control, is written to the console and
                // yields false.
                if (axCZKEM1.ReadRTLog(_machineNumber))
                {
                    retorno = true;
                }
            }
            catch (Exception ex)  //SE DER ERRO
            {
                Console.WriteLine(ex.Message);
			}
			
            return retorno;
        }

        /// <summary>
        /// Verifica se o leitor está conectado ao software de leitura de ponto
        /// </summary>
        /// <returns></returns>
	    public bool CheckConnect()
        {
			bool retorno = false;

			try
			{
				// After ReadRTLog succeeds, the empty-bodied loop keeps calling GetRTLog until it
				// returns false, pulling every pending real-time record. While
				// _isReleasingMoviments is set, the transaction callbacks that arrive during this
				// loop are discarded.
				if (axCZKEM1.ReadRTLog(_machineNumber))
				{
					while (axCZKEM1.GetRTLog(_machineNumber)) ;

                    retorno = true;					
				}
			}
			catch (Exception ex) //SE DER ERRO
			{
                Console.WriteLine(ex.Message);
			}
			
            return retorno;
		}
		
        /// <inheritdoc />
		public override bool ConnectCOM()
		{
            // versão nao implementada
            try
            {
                // The throw jumps straight into the catch, so every call records
                // ErrorDeviceInitializing, raises ErrorConnectingDevice and returns false without
                // touching the control.
                throw new Exception();
            }
            catch
            {
				_lastError = LastError.ErrorDeviceInitializing;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}
        }

        /// <inheritdoc />
		public override bool EnableDevice(bool enable)
		{
			try
			{
				// The enable flag goes to the SDK as given. EnableDevice's boolean result is
				// returned as is, and only an exception reaches the error path.
				return axCZKEM1.EnableDevice(_machineNumber, enable);
			}
			catch
			{
				_lastError = LastError.ErrorEnablingDevice;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;				
			}		
		}

        /// <inheritdoc />
		public override bool Restart()
		{
			try
			{
				// Asks the terminal to restart for this machine number. A false result from
				// RestartDevice is returned without recording an error; only an exception sets
				// ErrorRestartingDevice.
				return axCZKEM1.RestartDevice(_machineNumber);
			}
			catch
			{
                _lastError = LastError.ErrorRestartingDevice;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}			
		}

        /// <inheritdoc />
		public override bool ClearAdministrators()
		{
			try
			{
				// Clears the administrator entries on the device. A false SDK result is passed
				// back unchanged, and an exception records ErrorClearAdmis.
				return axCZKEM1.ClearAdministrators(_machineNumber);
			}
			catch
			{
				_lastError = LastError.ErrorClearAdmis;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}			
		}

        /// <inheritdoc />
        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
		{
			try
			{
                // With byPeriod, both bounds are formatted as "yyyy-MM-dd HH:mm:ss" with the
                // invariant culture, giving a 24-hour clock and fixed separators whatever the PC's
                // regional settings. Without byPeriod, ClearGLog clears the whole attendance log
                // and the dates are not read.
                return byPeriod
                    ? axCZKEM1.DeleteAttlogBetweenTheDate(_machineNumber, startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                    : axCZKEM1.ClearGLog(_machineNumber);
			}
			catch
			{
				_lastError = LastError.ErrorClearLog;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}			
		}

        /// <inheritdoc />
		public override bool ClearAllData()
		{
			try
			{
				// Calls ClearKeeperData for this machine number. Its result is returned directly,
				// and an exception records ErrorClearData.
				return axCZKEM1.ClearKeeperData(_machineNumber);
			}
			catch 
			{
				_lastError = LastError.ErrorClearData;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}			
		}

        /// <inheritdoc />
		public override bool SetDeviceTime(int timeZoneGMT)
		{
			try
			{
			    // The device clock is derived from the PC's local time plus two optional offsets,
			    // which are applied in this order.
			    DateTime kspDate = DateTime.Now;

			    // Offsets outside -12 to 12 are ignored rather than clamped. For example, -3 moves
			    // the time three hours back, 12 moves it twelve hours forward, and 15 leaves the
			    // local time unchanged.
			    if ((timeZoneGMT <= 12) && (timeZoneGMT >= -12))
			    {
			        kspDate = kspDate.AddHours(timeZoneGMT);
			    }

			    // The summer-time value is added only when it is non-zero and the PC's current
			    // moment is in daylight saving time. For example, local 10:00 with timeZoneGMT -3
			    // and ValueAddInSummerTime 1 during daylight saving gives 08:00.
			    if (ValueAddInSummerTime != 0 && TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now))
			    {
			        kspDate = kspDate.AddHours(ValueAddInSummerTime);
			    }

                // SetDeviceTime2 receives the adjusted date and time fields one by one, and its
                // boolean result is returned directly.
                return axCZKEM1.SetDeviceTime2(_machineNumber, kspDate.Year, kspDate.Month, kspDate.Day, kspDate.Hour, kspDate.Minute, kspDate.Second);                
			}
			catch
			{
                _lastError = LastError.ErrorSetDeviceTime;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}	
		}

        /// <inheritdoc />		
		public override bool CancelOperation()
		{
			try
			{
				// Cancels the pending device operation. Unlike most calls here, it takes no
				// machine number.
				return axCZKEM1.CancelOperation();
			}
			catch 
			{
				_lastError = LastError.ErrorCancelOperation;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}
	
		}

        /// <inheritdoc />
        public override bool StartIdentifyMode()
        {
            try
            {
                // Puts the reader into identify mode. The SDK result is returned, and an exception
                // records ErrorIdentifyMode.
                return axCZKEM1.StartIdentify();
            }
            catch
            {
                _lastError = LastError.ErrorIdentifyMode;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
		public override bool StartEnroll(int userId, int fingerID)
		{
			try
			{
				// userId and fingerID go straight to StartEnroll. The outcome of the enrollment
				// itself arrives later through the OnEnrollFinger callback and is reported by
				// EnrollFingerDevice.
				return axCZKEM1.StartEnroll(userId, fingerID);
			}
			catch
			{
				_lastError = LastError.ErrorEnrollUser;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}
            
		}

        ///<inheritdoc />
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            // Passes an empty byte array, so PerformSetEnrollData always receives a non-null
            // array.
            return PerformSetEnrollData(dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData, dwPassword, new byte[0]);
        }

        ///<inheritdoc />
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            // Both public overloads share PerformSetEnrollData, so the template write and its
            // error handling live in one place.
            return PerformSetEnrollData(dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData, dwPassword, templateBytes);
        }

        ///<inheritdoc />
        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                // Uses the same immediate throw-and-catch as ConnectCOM: no face data is sent,
                // ErrorDeviceInitializing is recorded and false is returned.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        ///<inheritdoc />
		public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
		{
            // This overload takes no hasAccess argument and passes true in its place.
            return PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, true);
		}

        ///<inheritdoc />
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {
            // Forwards the caller's hasAccess value to the shared PerformSetUserInfo.
            return PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, hasAccess);
        }

        ///<inheritdoc />
		public override DataTable GetUserInfo(int dwEnrollNumber)
		{
			try
			{
                // Returns a table in the user information layout. When the user is not found on
                // the device, the table is simply empty rather than null.
                DataTable dtUsers = AccessUtils.AccessUtils.GenerateUserInformationTable(); 

				string dwName = string.Empty;                
				string dwPassword = string.Empty;                
				int dwPrivilege = -1;                
				bool dwEnabled = false;
			    string sCardNumber = string.Empty;

				// GetUserInfo fills the ref variables. A false result means the user was not read,
				// and no row is added.
				if (axCZKEM1.GetUserInfo(_machineNumber, dwEnrollNumber, ref dwName, ref dwPassword,
					ref dwPrivilege, ref dwEnabled))
				{
                    DataTable dtFinger = AccessUtils.AccessUtils.GenerateFingerTable();

                    string sEnrollData = string.Empty;
                    int iPrivilege = -1;

                    // Probes finger indexes 0 through 9 and keeps only those for which a template
                    // string comes back. A user with two enrolled fingers therefore gets two rows.
                    for (int i = 0; i < 10; ++i)
					{
                        if (axCZKEM1.GetUserTmpStr(_machineNumber, dwEnrollNumber, i, ref sEnrollData, ref iPrivilege))
						{
                            // Each finger row holds the index, the template text, the privilege
                            // value returned with it and an empty byte array.
                            dtFinger.Rows.Add(new object[] { i, sEnrollData, iPrivilege, new byte[]{} });
						}
					}

                    // The card number is read after the user lookup and stored as the SDK returns
                    // it, as a string.
                    axCZKEM1.GetStrCardNumber(out sCardNumber);
                    // The user row holds eleven values: the enroll number as text, name, password,
                    // privilege, enabled flag, card number and finger table, followed by true, 0
                    // and two empty tables. These last four are the same for every user read here.
                    dtUsers.Rows.Add(new object[] { dwEnrollNumber.ToString(), dwName, 
                        dwPassword, dwPrivilege, dwEnabled, sCardNumber, dtFinger, true,
                        0, new DataTable(), new DataTable()});
				}

                return dtUsers;
            }
            catch
            {
                _lastError = LastError.ErrorGetUserInfo;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                // null, not an empty table, signals an exception to the caller.
                return null;
            }
		}

        ///<inheritdoc />
        public override DataTable GetAllUserInfo()
		{
            // The parameterless overload always includes fingerprints.
            return BuildAllUserInfoTable(true);
		}

        ///<inheritdoc />
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {
            // Only getFingerPrints changes what is read; the table layout is the same either way.
            return BuildAllUserInfoTable(getFingerPrints);
        }

        ///<inheritdoc />
		public override int GetDeviceInfo(int dwInfo)
		{
			try
			{
				// -1 is both the starting value and the failure result. The boolean from
				// GetDeviceInfo is not checked, so the method returns whatever the SDK left in
				// dwValue.
				int dwValue = -1;
				axCZKEM1.GetDeviceInfo(_machineNumber, dwInfo, ref dwValue);
				return dwValue;
			}
			catch
			{
				_lastError = LastError.ErrorGetDeviceInfo;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return -1;
			}			
		}

        ///<inheritdoc />
        public override string FirmwareVersion()
		{
			try
			{
				// Returns the firmware text filled in by the SDK, or an empty string when the call
				// throws.
				string dwValue = string.Empty;
				axCZKEM1.GetFirmwareVersion(_machineNumber, ref dwValue);
				return dwValue;
			}
			catch
			{				
				_lastError = LastError.ErrorGetFirmware;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return string.Empty;
			}			
		}

        /// <inheritdoc />
		public override string ProductCode()
		{
			try
			{
                string strValue = string.Empty;
                // ProductCode uses an out parameter. An exception yields an empty string and
                // records ErrorProductCode.
                axCZKEM1.GetProductCode(_machineNumber, out strValue);
                return strValue;
			}
			catch
			{
                _lastError = LastError.ErrorProductCode;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
			}	
		}

        /// <inheritdoc />
		public override bool Beep(int delayMS)
		{
			try
			{
				// delayMS is passed to Beep unchanged, and the SDK's result is returned.
				return axCZKEM1.Beep(delayMS);
			}
			catch
			{
				_lastError = LastError.ErrorSoundBeep;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;
			}
	
		}

        /// <inheritdoc />
		public override bool PlaySound(int index)
		{
            try
            {
                // index is passed unchanged to PlayVoiceByIndex, and its result is returned. An
                // exception records ErrorPlaySound.
                return axCZKEM1.PlayVoiceByIndex(index);
			}
			catch
			{
                _lastError = LastError.ErrorPlaySound;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
			}
		}

        /// <inheritdoc />
		public override bool ClearLCD()
		{
			try
			{
				// Clears the terminal's LCD. An exception records ErrorClearLCD.
				return axCZKEM1.ClearLCD();
			}
			catch
			{
                _lastError = LastError.ErrorClearLCD;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;			
			}
		}	

        /// <inheritdoc />
		public override bool WriteToLCD(int row, int col, string text)
		{
			try
			{
				// row, col and text go to WriteLCD with no range check in this method.
				return axCZKEM1.WriteLCD(row, col, text);
			}
			catch
			{
				_lastError = LastError.ErrorWriteLCD;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return false;				
			}			
		}

        /// <inheritdoc />
		public override int GetDeviceStatus(int dwInfo)
		{
			// Declared before the try so that the catch can return the same -1 starting value.
			int dwValue = -1;

			try
			{
				axCZKEM1.GetDeviceStatus(_machineNumber, dwInfo, ref dwValue);
				return dwValue;
			}
			catch
			{
				_lastError = LastError.ErrorGetDeviceStatus;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
				return dwValue;				
			}	
		}

        /// <inheritdoc />        				
		public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
		{
			try
			{

                int iLastError = -1;
                // The rows follow the general log table layout built by AccessUtils.
                DataTable dtLog = AccessUtils.AccessUtils.GenerateGeneralLogTable();

                //le as batidas e grava no buffer do dispositivo
                axCZKEM1.ReadAllGLogData(_machineNumber);

                // ReadAllGLogData runs first and its result is not kept. ReadGeneralLogData
                // decides whether records are available.
                bool retorno = axCZKEM1.ReadGeneralLogData(_machineNumber);
		        // On failure, the link is dropped and reopened with a two-second pause on each
		        // side, and both reads run once more. A second failure leaves retorno false, so
		        // the method returns an empty table.
		        if (!retorno) //Caso der erro coloca pra ler novamente as batidas
		        {
		            Disconnect();
		            Thread.Sleep(2000);

		            ConnectEthernet();

		            Thread.Sleep(2000);

                    axCZKEM1.ReadAllGLogData(_machineNumber);
		            retorno = axCZKEM1.ReadGeneralLogData(_machineNumber);
		        }

                //le as batidas do buffer do dispositivo
                if (retorno)
			    {
			        // The read loop is driven by the SDK's last-error code, which is refreshed
			        // after every record. The loop continues while the code is non-zero and ends
			        // once it reads 0.
			        axCZKEM1.GetLastError(ref iLastError);
			        while (iLastError != 0) //Enquanto for diferente de vazio continua lendo
			        {
			            // Every field starts at -1, so a field the SDK does not fill shows as -1
			            // in the row.
			            int dwEnrollNumber = -1;
			            int dwVerifyMode = -1;
			            int dwInOutMode = -1;
			            int dwYear = -1;
			            int dwMonth = -1;
			            int dwDay = -1;
			            int dwHour = -1;
			            int dwMinute = -1;
			            int dwSecond = -1;
			            int dwWorkCode = -1;
			            int dwReserved = -1;


			            //pega os dados de batida
			            if (axCZKEM1.GetGeneralExtLogData(_machineNumber, ref dwEnrollNumber, ref dwVerifyMode,
			                                              ref dwInOutMode,
			                                              ref dwYear, ref dwMonth, ref dwDay, ref dwHour,
			                                              ref dwMinute, ref dwSecond, ref dwWorkCode, ref dwReserved))
			            {
                            //adiciona na tabela para retornar

			                DateTime timeOfOccurrence = DateTime.MinValue;
			                try
			                {
                                // If the device sends an impossible date, such as month 0 or day
                                // 31 in a 30-day month, the constructor throws, the error is
                                // swallowed and the time stays DateTime.MinValue.
                                timeOfOccurrence = new DateTime(dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond);
			                }
			                catch (Exception)
			                {
			                }

			                // Daylight saving is judged at the record's own time, not at the
			                // current time as in SetDeviceTime. For example, a mark at 09:00 on a
			                // daylight-saving day with AddHoursInDaylightSavings -1 becomes 08:00.
			                if (AddHoursInDaylightSavings != 0 && TimeZoneInfo.Local.IsDaylightSavingTime(timeOfOccurrence))
			                {
			                    timeOfOccurrence = timeOfOccurrence.AddHours(AddHoursInDaylightSavings);
			                }

                            // The row stores the enroll number as text, verify mode, in/out mode,
                            // work code and the adjusted time, followed by the fixed values "-1"
                            // and -1.
                            dtLog.Rows.Add(new object[]{ dwEnrollNumber.ToString(), dwVerifyMode, dwInOutMode, dwWorkCode,  
                                timeOfOccurrence, "-1", -1});
			            }

                        //le o proximo registro para verificar se tem mais marcacao
			            axCZKEM1.GetLastError(ref iLastError);
			        }

			    }

                // Called after every read that did not throw, including when no records were
                // found. In this class it only returns true.
                StartRealTimeReads();

                return dtLog;			
			}
			catch 
			{
                _lastError = LastError.ErrorGetGeneralLog;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));				
                // null signals an exception, which sets it apart from the empty table returned
                // when no records could be read.
                return null;
            }
        }

        /// <inheritdoc />
        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            try
            {
                // _machineNumber is passed twice: both as the device to talk to and as the
                // enrollment's machine number.
                return axCZKEM1.DeleteEnrollData(_machineNumber, dwEnrollnumber, _machineNumber, dwBackupNumber);
            }
            catch
            {
                _lastError = LastError.ErrorDeleteUser;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        ///<inheritdoc />
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            try
            {
                // Always adds one row whatever GetEnrollDataStr returns, because its result is not
                // checked. An entry that was not found shows the initial -1, empty string and -1.
                DataTable dtFinger = AccessUtils.AccessUtils.GenerateFingerStrTable();

                int idMachine = -1;
                string sEnrollData = string.Empty;
                int privilege = -1;

                axCZKEM1.GetEnrollDataStr(_machineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, 
                                          ref idMachine, ref sEnrollData, ref privilege);
                dtFinger.Rows.Add(new object[]{idMachine, sEnrollData, privilege });

                return dtFinger;
			}
			catch 
			{
                _lastError = LastError.ErrorGetEnrollStr;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
			}		
		}

        /// <inheritdoc />	
        public override void SetCardNumber(int index, uint cardNumber)
		{
            try
            {
                // The uint is written as decimal text, so 4294967295 is staged as "4294967295".
                // The SDK result is not returned, and an exception records ErrorSetCardNumber.
                axCZKEM1.SetStrCardNumber(cardNumber.ToString());
			}
			catch
			{
				_lastError = LastError.ErrorSetCardNumber;
				_lastErrorString = GetStringFromLastError();
				ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));			
			}			
		}

        ///<inheritdoc />
        public override bool RefreshData()
        {
            try
            {
                // Here an exception returns false without recording an error or raising
                // ErrorConnectingDevice, unlike the other wrappers.
                return axCZKEM1.RefreshData(_machineNumber);
            }
            catch
            {
                return false;
            }

        }

        /// <inheritdoc />
	    public override bool ReleaseMovimentsOnBuffer()
		{
		    try
		    {
		        // The flag is raised before the drain and lowered right after it, so only the
		        // callbacks that arrive during CheckConnect are discarded.
		        _isReleasingMoviments = true;
                // CheckConnect catches its own exceptions, so the result is false both when
                // ReadRTLog fails and when the read throws.
                bool result = CheckConnect();
                _isReleasingMoviments = false;

                return result;
		    }
            catch (Exception)
            {
                // Also clears the flag on the error path, so a failure never leaves the attendance
                // callbacks muted.
                _isReleasingMoviments = false;
                _lastError = LastError.ErrorDisableRealTimeReads;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }

        }

        /// <inheritdoc />
        public override bool StartRealTimeReads()
		{
            // Returns true without talking to the device. Real-time events come from the callbacks
            // subscribed in the constructor once ConnectEthernet registers them.
            return true;
        }

        /// <inheritdoc />
		public override bool StopRealTimeReads()
		{
            // Likewise returns true and leaves the callbacks and the event registration unchanged.
            return true;
		}

        /// <inheritdoc />
        public override bool RemoveIDFromHashTable(string key)
        {
            // The throw lands in the catch at once, so _kspIdDevRelations is never touched,
            // ErrorDeviceInitializing is recorded and false is returned.
            try
            {
                //não implementado - versão utilizada requer implementação via servidor
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
		public override bool UnlockDoor(int delay, int doorNumber)
		{
            try
            {
                // Unlocks through ACUnlock, passing this machine number and delay as given. The
                // SDK's result is returned.
                return axCZKEM1.ACUnlock(_machineNumber, delay);
			}
			catch
			{
                _lastError = LastError.ErrorUnlockDoor;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
			}

		}

        /// <inheritdoc />
		public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            // Each time zone ID fills three consecutive device slots, starting at ID × 3 − 2. For
            // example, IDs 1 and 2 give slots 1 through 6, and ID 4 alone gives 10, 11 and 12.
            ArrayList timeZoneList = new ArrayList();
            for (int i = 0; i < timeZoneIds.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // This is the same numbering SetTZInfo uses, so a user is bound to exactly the
                    // three slots that SetTZInfo wrote for each time zone number.
                    timeZoneList.Add((Convert.ToInt32(timeZoneIds[i]) * 3 - 2) + j);
                }
            }

            try
            {
                // The expanded slot list is turned into a string by GetZKListFormatedString before
                // it is sent with SetUserTZStr.
                axCZKEM1.SetUserTZStr(_machineNumber, enrollNumber, GetZKListFormatedString(timeZoneList));
            }
            catch
            {
                _lastError = LastError.ErrorSetUserTZ;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }

            // Returns true whenever SetUserTZStr did not throw.
            return true;
		}

        /// <inheritdoc />
        public override bool EnableUser(int enrollNumber, bool enable)
		{
            try
            {
                // Passes _machineNumber twice and a literal 0 before the enable flag. Errors are
                // recorded under ErrorSetUserTZ, as in the time-zone setters.
                return axCZKEM1.EnableUser(_machineNumber, enrollNumber, _machineNumber, 0, enable);
            }
            catch
			{
                _lastError = LastError.ErrorSetUserTZ;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
		}

        /// <inheritdoc />
		public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
		{
            try
            {
                // userGroup is the number written to the device for this enroll number. Errors are
                // recorded under ErrorSetUserTZ.
                return axCZKEM1.SetUserGroup(_machineNumber, enrollNumber, userGroup);
            }
            catch
			{
                _lastError = LastError.ErrorSetUserTZ;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
			}
		}

        /// <inheritdoc />
		public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {

            // Expands each time zone ID into three slots exactly as SetUserTZ does; for example,
            // ID 3 becomes 7, 8 and 9.
            ArrayList timeZoneList = new ArrayList();
            for (int i = 0; i < timeZoneIds.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    timeZoneList.Add((Convert.ToInt32(timeZoneIds[i]) * 3 - 2) + j);
                }
            }

            try
            {
                // Unlike SetUserTZ, this method returns SetGroupTZStr's own boolean result.
                return axCZKEM1.SetGroupTZStr(_machineNumber, groupId, GetZKListFormatedString(timeZoneList));                
            }
            catch
            {
                _lastError = LastError.ErrorSetUserTZ;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
		}

        /// <inheritdoc />
		public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            // This is the first of the three device slots for the time zone. For example, number 2
            // gives 4, so the three blocks go to slots 4, 5 and 6.
            int number = (timeZoneNumber * 3) - 2;

            string[] timeZones = new string[3];

            AccessUtils.DayScheduleBlock blockOfTimezones = new AccessUtils.DayScheduleBlock();
            // GetTZStringZK is asked for blocks 1, 2 and 3 of the weekly table. Block n is written
            // to slot number + n − 1.
            timeZones[0] = blockOfTimezones.GetTZStringZK(weekTimeZone, 1);
            timeZones[1] = blockOfTimezones.GetTZStringZK(weekTimeZone, 2);
            timeZones[2] = blockOfTimezones.GetTZStringZK(weekTimeZone, 3);

            try
            {
                for (int i = 0; i < timeZones.Length; i++)
                {
                    // Slots are written in order. An exception stops the loop, and any slots
                    // already written stay on the device. Otherwise the method returns true, with
                    // each SetTZInfo result left unchecked.
                    axCZKEM1.SetTZInfo(_machineNumber, number + i, timeZones[i]);
                }
            }
            catch
            {
                _lastError = LastError.ErrorSetUserTZ;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }

            return true;
		}

        /// <summary>
        /// Coloca ou atualiza os dados da digital de um colaborador
        /// </summary>
        /// <param name="dwEnrollNumber">Id do Colaborador</param>
        /// <param name="dwBackupNumber">indentificador da digital</param>
        /// <param name="dwMachinePrivilege">nivel de permissão da digital</param>
        /// <param name="dwEnrollData">Template da digital</param>
        /// <param name="dwPassword">Senha do colaborador</param>
        /// <param name="templateBytes">Array de bytes do template da digital</param>
        /// <returns>Retorna se conseguiu setar as digitais</returns>
        private bool PerformSetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {
                // The template string goes through SetUserTmpExStr with the enroll number as text,
                // dwBackupNumber as the finger index and a flag value of 1.
                return axCZKEM1.SetUserTmpExStr(_machineNumber, dwEnrollNumber.ToString(), dwBackupNumber, 1, dwEnrollData);
            }
            catch
            {
                _lastError = LastError.ErrorSetEnrollData;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Sete os dados do usuario para o leitor
        /// </summary>
        /// <param name="dwEnrollNumber">Id do usuario</param>
        /// <param name="name">Nome do usuario</param>
        /// <param name="password">Senha do usuario</param>
        /// <param name="privilege">Nivel do usuario</param>
        /// <param name="enabled">Se esta ativo ou não</param>
        /// <param name="RFIDCardnumber">Numero do cartao de crachá(RFID)</param>
        /// <param name="hasAccess">se o colaborador tem acesso a todas as portas</param>
        /// <returns>Retorna se conseguiu setar os dados do usuarios</returns>
        private bool PerformSetUserInfo(int dwEnrollNumber, string name, string password, int privilege, 
            bool enabled, string RFIDCardnumber, bool hasAccess)
        {
            try
            {
                // A card is staged only when the text is neither "0" nor empty, so either of those
                // values means no card is staged for this write.
                if(RFIDCardnumber != "0" && RFIDCardnumber != string.Empty)
                    axCZKEM1.SetStrCardNumber(RFIDCardnumber);

                // SetUserInfo writes the name, password, privilege and enabled flag for this
                // enroll number, after any card has been staged.
                bool result = axCZKEM1.SetUserInfo(_machineNumber, dwEnrollNumber, name, password, privilege, enabled);
                // The staged card is reset to "0" whatever SetUserInfo returned, so a later user
                // written without a card does not reuse this one.
                axCZKEM1.SetStrCardNumber("0");
                return result;
            }
            catch
            {
                _lastError = LastError.ErrorSetUserInfo;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now,
                    _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override bool ConnectEthernet()
        {
            try
            {
                // The throw sends a failed connect into this method's catch, where
                // ErrorConnectingDevice is raised. ConnectEthernetWithoutRelease itself only
                // records the error.
                if (!ConnectEthernetWithoutRelease())
                {
                    throw new Exception();
                }

                // Event registration runs only after a successful connect, using this machine
                // number and the value 65535. The method returns true even if RegEvent returns
                // false.
                axCZKEM1.RegEvent(_machineNumber, 65535);
                return true;
            }
            catch
            {
                _lastError = LastError.ErrorConnecting;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override void Disconnect()
        {
            try
            {
                // _connected is cleared only if Disconnect returns without throwing. On an
                // exception, it keeps its previous value.
                axCZKEM1.Disconnect();
                _connected = false;
            }
            catch
            {
                _lastError = LastError.ErrorDisconnecting;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
        }

        /// <summary>
        /// Realiza a comunicação com o leitor sem liberar o leitor caso já esteja conectado (e está usando)
        /// </summary>
        /// <returns>Retorna se comunicação foi estabelecida</returns>
        private bool ConnectEthernetWithoutRelease()
        {
            bool retorno = false;

            try
            {
                //seta senha caso seja necessário
                if (_password != 0)
                    axCZKEM1.SetCommPassword(_password);

                // SetCommPassword runs before this only when _password is non-zero, so a password
                // of 0 connects without one. _ip and _port come from the constructor.
                retorno = axCZKEM1.Connect_Net(_ip, _port);

                if (!retorno)
                {
                    // A false result is turned into an exception so that all failures share one
                    // exit through the catch. That catch sets ErrorConnecting but raises no event.
                    throw new Exception();
                }
                else
                {
                    _connected = true;
                    return retorno;
                }
            }
            catch (Exception) //SE DER ERRO
            {
                _lastError = LastError.ErrorConnecting;
                _lastErrorString = GetStringFromLastError();
                return false;
            }
        }

        /// <summary>
        /// Get all users enrolled in the device along with the users´s fingerprint templates and ID Card number
        /// </summary>
        /// <param name="getFingerPrints">Should get enrolled fingerprints</param>
        /// <returns>Table populated with users to insert in the User table</returns>
        private DataTable BuildAllUserInfoTable(bool getFingerPrints)
        {
            try
            {
                DataTable dtUsers = AccessUtils.AccessUtils.GenerateUserInformationTable();

                int iLastError = -1;
                // ReadAllUserID loads the user list into the SDK. On failure, it runs the same
                // disconnect, two-second wait, reconnect and wait sequence as GetGeneralLogData
                // before one more try.
                bool retorno = axCZKEM1.ReadAllUserID(_machineNumber);
                if (!retorno) //Caso der erro coloca pra ler novamente o buffer dos colaboradores
                {
                    Disconnect();
                    Thread.Sleep(2000);

                    ConnectEthernet();

                    Thread.Sleep(2000);

                    retorno = axCZKEM1.ReadAllUserID(_machineNumber);
                }

                //read all the user information to the memory
                if (retorno)
                {
                    // ReadAllTemplate runs even when fingerprints are not requested, and its
                    // result is not checked.
                    axCZKEM1.ReadAllTemplate(_machineNumber);
                    axCZKEM1.GetLastError(ref iLastError);
                    // The loop keeps calling GetAllUserInfo while it returns users. The error code
                    // is refreshed only after a call returns false, and the loop ends once that
                    // code is 0.
                    while (iLastError != 0) //obtem usuario do equipamento
                    {

                        int enrollNumber = -1;
                        string name = string.Empty;
                        string password = string.Empty;
                        int privilege = -1;
                        bool enabled = false;

                        // Each successful call yields the next user from the list loaded into the
                        // SDK, through the ref variables.
                        if (axCZKEM1.GetAllUserInfo(_machineNumber, ref enrollNumber, ref name, ref password,
                            ref privilege, ref enabled))
                        {
                            DataTable dtFinger = AccessUtils.AccessUtils.GenerateFingerTable();

                            //se precisa também obter as digitais
                            if (getFingerPrints)
                            {
                                string sEnrollData = string.Empty;
                                int iPrivilege = -1;

                                //percorre as possiveis digitais para obter os dados das mesmas
                                for (int i = 0; i < 10; ++i)
                                {
                                    int dwflag = 0;
                                    // For each user, indexes 0 to 9 are tried with the enroll
                                    // number as text. Only indexes that return a template add a
                                    // row, and dwflag is read but not stored.
                                    if (axCZKEM1.GetUserTmpExStr(_machineNumber, enrollNumber.ToString(),
                                        i, out dwflag, out sEnrollData, out iPrivilege))
                                    {
                                        dtFinger.Rows.Add(new object[]{i, sEnrollData, iPrivilege, new byte[]{}});
                                    }
                                }
                            }

                            string sCardNumber;
                            // The card number is read right after the user's data and stored as
                            // returned.
                            axCZKEM1.GetStrCardNumber(out sCardNumber);
                            dtUsers.Rows.Add(new object[]{enrollNumber.ToString(), name,
                                password, privilege, enabled, sCardNumber, dtFinger, true,
                                0, new DataTable(), new DataTable()});
                        }
                        else //le o proximo registro para verificar se tem mais usuarios
                        {
                            axCZKEM1.GetLastError(ref iLastError);
                        }
                    }
                }

                // An empty table means either that the user list could not be read even after the
                // reconnect or that the device returned no users.
                return dtUsers;
            }
            catch
            {
                _lastError = LastError.ErrorGetUserInfoForKhepos;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                // null is returned only when an exception escapes the reads.
                return null;
            }
        }
        #endregion

        #region Métodos que devem ser implementados
        /// <inheritdoc />
        public override string ReadFingerPrint()
        {
            try
            {
                // Throws into its own catch at once, so every call records ErrorConnecting, raises
                // ErrorConnectingDevice and returns an empty string.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorConnecting;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes the same immediate error path as ReadFingerPrint, but returns a new empty
        /// DataTable instead of null.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorConnecting;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return new DataTable();
            }
        }

        /// <inheritdoc />
        public override bool SwitchRelay(string idDevices, int doorNumber, bool activate)
        {
            try
            {
                // Returns true without contacting the device. Nothing in the try can throw, so the
                // catch is never reached.
                return true;
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override bool InitSDK()
        {
            try
            {
                // Always takes the error path: it records ErrorDeviceInitializing, raises the
                // event and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1,
            DateTime startTime2, DateTime stopTime2,
            DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                // Jumps to the catch, which records ErrorAccessTimeZoneOfUserInDevice and raises
                // ErrorConnectingDevice, yet the method returns true.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorAccessTimeZoneOfUserInDevice;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled,
            int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
            try
            {
                // Takes the error path, recording ErrorDeviceInitializing and raising the event,
                // and then returns true. Nothing is written to the device.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled,
            int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                // Same as the overload above: nothing is sent, the error event fires and true is
                // returned.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
            string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces)
        {
            // This string-card overload returns true at once, without the error record or the
            // event raised by the other two overloads.
            return true;
        }

        /// <inheritdoc />
        public override DataTable GetNewRecords()
        {
            try
            {
                // After the error is recorded and raised, the catch falls back to
                // GetGeneralLogData. Callers therefore get the whole attendance log read from the
                // device, or null if that read throws.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }

        /// <inheritdoc />
        public override bool Restart(string idDevice)
        {
            try
            {
                // The idDevice overload only records the error and returns true. The parameterless
                // Restart is the one that calls RestartDevice.
                throw new Exception();
            }
            catch (Exception)
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                // Records ErrorDeviceInitializing and returns true without unlocking. The
                // two-argument UnlockDoor is the one that calls ACUnlock.
                throw new Exception();
            }
            catch (Exception)
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool ReadCard()
        {
            try
            {
                // Always records the error, raises the event and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                // None of the day or holiday values are sent. The catch records
                // ErrorDeviceInitializing and returns true, while time zones reach this device
                // through SetTZInfo.
                throw new Exception();
            }
            catch (Exception)
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                // Records the error, raises the event and returns true without sending anything.
                throw new Exception();
            }
            catch (Exception)
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Coloca ou atualiza os dados da digital de um colaborador
        /// </summary>
        /// <param name="dwEnrollNumber">Id do Colaborador</param>
        /// <param name="dwBackupNumber">indentificador da digital</param>
        /// <param name="dwMachinePrivilege">nivel de permissão da digital</param>
        /// <param name="dwEnrollData">Template da digital</param>
        /// <param name="dwPassword">Senha do colaborador</param>
        /// <param name="templateBytes">Array de bytes do template da digital</param>
        /// <param name="versionFingerPrint">Versão da digital</param>
        /// <returns>Retorna se conseguiu setar as digitais</returns>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege,
            string dwEnrollData,
            int dwPassword, byte[] templateBytes, int versionFingerPrint)
            
        {
            try
            {
                // PerformSetEnrollData catches its own exceptions, so this outer catch and its
                // ErrorConnecting code apply only if something escapes that method.
                return PerformSetEnrollData(dwEnrollNumber, dwBackupNumber, dwMachinePrivilege, dwEnrollData,
                    dwPassword, templateBytes);

            }
            catch
            {
                _lastError = LastError.ErrorConnecting;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override string ReadTag()
        {
            try
            {
                // Takes the error path and returns an empty string.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
			}
        }

        /// <inheritdoc />
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                // Takes the error path and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                // Takes the error path and returns null instead of template bytes.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <inheritdoc />
        public override string ReadCardWithReturn()
        {
            try
            {
                // Takes the error path and returns an empty string.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <inheritdoc />
        public override string ReadSystemInfo()
        {
            try
            {
                // Takes the error path and returns an empty string.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <inheritdoc />
        public override string ReadConfig()
        {
            try
            {
                // Takes the error path and returns an empty string.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <inheritdoc />
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress,
                                               string gateway, string subnetMask, string serverIP,
                                               string port)
        {
            try
            {
                // No network settings are sent. The error is recorded and raised, and true is
                // returned.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3,
                                               string group4, string group5)
        {
            try
            {
                // Takes the error path, then returns true.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                // Takes the error path, then returns true.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <inheritdoc />
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                // No palm template is sent; the method returns false after the error path.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <inheritdoc />
        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {

            // strResult is an out parameter and must be assigned before any exit, so it is set to
            // an empty string before the try.
            strResult = "";

            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ErrorDeviceInitializing;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }


        }

        /// <inheritdoc />
        public override bool SendInbioInformation()
        {
            // Returns true and sends nothing.
            return true;
        }

        /// <inheritdoc />
        public override string ScreenShot(string path)
        {
            // Returns an empty string without capturing anything.
            return "";
        }

        /// <inheritdoc />
        public override bool SendTextLedPanel(int window, string text, string color, int font)
        {
            // Returns true without contacting any panel.
            return true;
        }

        /// <summary>
        /// Returns true without contacting any panel.
        /// </summary>
        public override bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height)
        {
            return true;
        }

        /// <summary>
        /// Returns true without sending a picture.
        /// </summary>
        public override bool SendPictureLedPanel(int window, int width, int height, string picture)
        {
            return true;
        }

        /// <summary>
        /// Returns true and changes nothing on this device.
        /// </summary>
        public override bool SupremaRemoveDoor()
        {
            return true;
        }

        /// <summary>
        /// Returns true and sends no door settings.
        /// </summary>
        public override bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType)
        {
            return true;
        }

        /// <summary>
        /// Returns true and sends no authentication settings.
        /// </summary>
        public override bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout)
        {
            return true;
        }

        /// <summary>
        /// Returns true and sends no system settings.
        /// </summary>
        public override bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted,
            bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper)
        {
            return true;
        }

        /// <summary>
        /// Returns true and leaves any count unchanged.
        /// </summary>
        public override bool ClearCountPeople()
        {
            return true;
        }
        #endregion
    }
}
