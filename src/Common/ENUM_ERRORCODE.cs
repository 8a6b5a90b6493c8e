namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// Error codes compared with CommResponse.errorCode; 0 is success, as every worker reports it.
    /// </summary>
    public static class ENUM_ERRORCODE {
        public const int ERR_OK = 0;
    }
}
