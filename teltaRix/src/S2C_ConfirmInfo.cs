namespace teltaRix
{
    /// <summary>
    /// The server's confirmation of a request (head S2C_CONFIRM): the error reply message under
    /// the name the client's Packet registers; errorCode 0 is success, cno the request's sequence
    /// number.
    /// </summary>
    public class S2C_ConfirmInfo : S2C_ErrorInfo
    {
        public S2C_ConfirmInfo()
        {
        }

        public S2C_ConfirmInfo(byte[] data) : base(data)
        {
        }
    }
}
