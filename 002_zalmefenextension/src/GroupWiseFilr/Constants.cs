namespace GroupWiseFilr
{
    /// <summary>
    /// 32 bytes times 8 bits gives the 256-bit key size.
    /// </summary>
    public static class Constants
    {
        // length in bytes of the AES-256 key that protects the stored Zoom refresh token
        public const int ZOOM256BITKEY = 32;
    }
}
