namespace DeviceConnections
{
    /// <summary>
    /// Tipos de dispositivo de comunicação
    /// </summary>
    public enum DevicesType
    {
        ZKNEW
    }

    /// <summary>
    /// Tipos de leitor de ponto
    /// </summary>
    public enum TimeTrackDevicesType
    {
        ZK_NEW
    }

    /// <summary>
    /// Último erro ocorrido na comunicação com o leitor
    /// </summary>
    public enum LastError
    {
        ErrorConnecting,
        ErrorDisconnecting,
        ErrorDeviceInitializing,
        ErrorEnablingDevice,
        ErrorRestartingDevice,
        ErrorClearAdmis,
        ErrorClearLog,
        ErrorClearData,
        ErrorSetDeviceTime,
        ErrorCancelOperation,
        ErrorIdentifyMode,
        ErrorEnrollUser,
        ErrorGetUserInfo,
        ErrorGetUserInfoForKhepos,
        ErrorGetDeviceInfo,
        ErrorGetFirmware,
        ErrorProductCode,
        ErrorSoundBeep,
        ErrorPlaySound,
        ErrorClearLCD,
        ErrorWriteLCD,
        ErrorGetDeviceStatus,
        ErrorGetGeneralLog,
        ErrorDeleteUser,
        ErrorGetEnrollStr,
        ErrorSetCardNumber,
        ErrorDisableRealTimeReads,
        ErrorUnlockDoor,
        ErrorSetUserTZ,
        ErrorSetEnrollData,
        ErrorSetUserInfo,
        ErrorAccessTimeZoneOfUserInDevice
    }
}
