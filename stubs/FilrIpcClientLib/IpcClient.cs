// STAND-IN: replaces the IPC client library of the Filr desktop client, which is not present
// here. There is no desktop client to reset the account of, so the call always fails (false).
namespace FilrIpcClientLib
{
    public static class IpcClient
    {
        public static bool accountReset()
        {
            return false;
        }
    }
}
