/*
 * Declares shared enums: result codes for BRIVIRIO commands, the direction of a message, and, in
 * the nested IO namespace, the kind of link (RS-232C or LAN).
 */
namespace BRIVIRIO
{
    public enum BRIVIRIOCommandErrorCode
    {
        /// <summary>
        /// Negative values are the connection-related codes and 0 is Success; the values 4 and 9
        /// have no member.
        /// </summary>
        UNDIFINED_ERROR = -3,
        CONNECTION_TIMEOUT = -2,
        CONNECTION_ERROR = -1,
        Success = 0,
        PARAMETER_ERROR = 1,
        UNDEFINED_COMMAND = 2,
        UNAVAILABLE_COMMAND = 3,
        UNREGISTERED_COMMAND = 5,
        DURING_EXECUTION_COMMMAND = 6,
        FAILED_AUTOMATIC_MEASUREMENT = 7,
        FAILED_LOADING_EDID = 8,
        STOP_CONDITION = 10,
        RETRY_OVER = 11,
        PJLink_PASSWORD_DIDNOT_MATCH = 12,
        RESERVERD_MEMORY_SIZE_IN_CAPTUREING = 13,
        FAILED_CAPTUREING = 14,
        FRONT_KEY_OFF =15


    }

    public enum MessageType
    {
        Send = 0, 
        Receive = 1
    }

    namespace IO
    {
        public enum ConnectionType
        {
            RS232C = 0,
            LAN = 1
        }


    }

}
