using System;

namespace DeviceConnections
{
    /// <summary>
    /// Dados comuns aos eventos de um leitor: qual leitor produziu o evento
    /// </summary>
    public abstract class DeviceConnEventArgs : EventArgs
    {
        protected DeviceConnEventArgs(string idDevice, string name, string ip)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
        }

        /// <summary>Id do leitor</summary>
        public string IdDevice { get; }

        /// <summary>Nome do leitor</summary>
        public string Name { get; }

        /// <summary>Ip do leitor</summary>
        public string Ip { get; }
    }

    /// <summary>
    /// Marcação verificada pelo leitor
    /// </summary>
    public class DeviceConnVerifyEventArgs : DeviceConnEventArgs
    {
        public DeviceConnVerifyEventArgs(string idDevice, string name, string ip, int enrollNumber, int verifyMethod,
            DateTime dateTime, int attState, string workCode, string cardNumber, int doorNumber, int readerNumber)
            : base(idDevice, name, ip)
        {
            EnrollNumber = enrollNumber;
            VerifyMethod = verifyMethod;
            DateTime = dateTime;
            AttState = attState;
            WorkCode = workCode;
            CardNumber = cardNumber;
            DoorNumber = doorNumber;
            ReaderNumber = readerNumber;
        }

        /// <summary>Id do colaborador que efetuou a marcação</summary>
        public int EnrollNumber { get; }

        /// <summary>Metódo de verificação da marcação</summary>
        public int VerifyMethod { get; }

        /// <summary>Data e hora da marcação</summary>
        public DateTime DateTime { get; }

        /// <summary>Estado da marcação (entrada/saída)</summary>
        public int AttState { get; }

        /// <summary>Código de trabalho ("-1" quando o leitor não o envia)</summary>
        public string WorkCode { get; }

        /// <summary>Número do crachá ("-1" quando não há)</summary>
        public string CardNumber { get; }

        /// <summary>Número da porta (-1 quando não há)</summary>
        public int DoorNumber { get; }

        /// <summary>Número da leitora (-1 quando não há)</summary>
        public int ReaderNumber { get; }
    }

    /// <summary>
    /// Digital não reconhecida pelo leitor
    /// </summary>
    public class DeviceConnNotVerifyEventArgs : DeviceConnEventArgs
    {
        public DeviceConnNotVerifyEventArgs(string idDevice, string name, string ip, DateTime dateTime)
            : base(idDevice, name, ip)
        {
            DateTime = dateTime;
        }

        /// <summary>Data e hora da tentativa</summary>
        public DateTime DateTime { get; }
    }

    /// <summary>
    /// Digital lida no sensor do leitor
    /// </summary>
    public class FingerEventArgs : DeviceConnEventArgs
    {
        public FingerEventArgs(string idDevice, string name, string ip, int score)
            : base(idDevice, name, ip)
        {
            Score = score;
        }

        /// <summary>Qualidade da leitura da digital</summary>
        public int Score { get; }
    }

    /// <summary>
    /// Resultado do cadastro de uma digital no leitor
    /// </summary>
    public class EnrollFingerEventArgs : DeviceConnEventArgs
    {
        public EnrollFingerEventArgs(string idDevice, string name, string ip, int enrollNumber, int fingerIndex,
            int templateLength, string message, DateTime dateTime, int actionResult, string template)
            : base(idDevice, name, ip)
        {
            EnrollNumber = enrollNumber;
            FingerIndex = fingerIndex;
            TemplateLength = templateLength;
            Message = message;
            DateTime = dateTime;
            ActionResult = actionResult;
            Template = template;
        }

        /// <summary>Id do colaborador</summary>
        public int EnrollNumber { get; }

        /// <summary>Número do dedo</summary>
        public int FingerIndex { get; }

        /// <summary>Tamanho do template da digital</summary>
        public int TemplateLength { get; }

        /// <summary>Mensagem do resultado</summary>
        public string Message { get; }

        /// <summary>Data e hora do cadastro</summary>
        public DateTime DateTime { get; }

        /// <summary>Resultado da ação no leitor</summary>
        public int ActionResult { get; }

        /// <summary>Template da digital</summary>
        public string Template { get; }
    }

    /// <summary>
    /// Crachá (RFID) lido pelo leitor
    /// </summary>
    public class RFIDCardVerifyEventArgs : DeviceConnEventArgs
    {
        public RFIDCardVerifyEventArgs(string idDevice, string name, string ip, uint cardNumber)
            : base(idDevice, name, ip)
        {
            CardNumber = cardNumber;
        }

        /// <summary>Número do crachá</summary>
        public uint CardNumber { get; }
    }

    /// <summary>
    /// Erro na comunicação com o leitor
    /// </summary>
    public class DeviceConnErrorEventArgs : DeviceConnEventArgs
    {
        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime dateTime, string error)
            : base(idDevice, name, ip)
        {
            DateTime = dateTime;
            Error = error;
        }

        /// <summary>Data e hora do erro</summary>
        public DateTime DateTime { get; }

        /// <summary>Descrição do erro</summary>
        public string Error { get; }
    }
}
