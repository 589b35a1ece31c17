/*
 * Shared data types for a Filr client: a holder for server, port and login values, string and port
 * constants for server addresses and error text, and enums for download state, sync status, sync
 * failure reasons, server status and conflict results. A delegate lets a download report progress
 * on a file passed by reference and return a bool. Nothing here runs logic beyond copying
 * constructor arguments into fields.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.Serialization.Json;
using System.Web;

namespace JalvoNo {
    public class FilrCredenials {

        /// <summary>
        /// Leaves every field at its initializer: empty strings and port 0.
        /// </summary>
        public FilrCredenials() {}

        /// <summary>
        /// Copies the four arguments into the public fields without checks, so a null argument
        /// replaces the empty-string default with null.
        /// </summary>
        public FilrCredenials(string mServer, UInt16 mPort, string mUser, string mPassword) {
            server = mServer;
            port = mPort;
            Username = mUser;
            Password = mPassword;
        }

        public string server = String.Empty;
        /// <summary>
        /// UInt16 limits the port to 0 through 65535; it stays 0 unless set.
        /// </summary>
        public UInt16 port;
        public string Username = String.Empty;
        public string Password = String.Empty;
    }

    public class WSStrings
    {
        public const string localhost = "fileserver.example";
        public const string secureProtocol = "https";
        public const string unsecureProtocol = "http";
        public const string filrBase = "/rest";
        public const string UnableToResolveDnsMsg = "Unable to resolve";
        public const string ErrorPrefixString = "Error: ";

        /// <summary>
        /// 443 is the standard HTTPS port, matching secureProtocol.
        /// </summary>
        public const UInt16 port = 443;
    }

    // Used for file download
    public enum DownloadStatus { eSuccess, eInProgress, eCancel, eFailure };

    // Callback method for download status
    public delegate bool DownloadProgress(ref DownloadFile file);

    // Types of Filr objects in Sync tables
    public enum FilrObjectTypes { FOLDER, FOLDERENTRY };

    // Maps to sync_status
    public enum FilrSyncStatusOptions
    {
        /// <summary>
        /// No member sets a value, so UNKNOWN is 0 and an unset field reads as UNKNOWN.
        /// </summary>
        UNKNOWN,
        IN_SYNC,
        NEW,
        OUT_OF_SYNC,
        ERROR,
        CONFLICT
    };

    // Corresponds to sync_error
    public enum FilrSyncFailureReasonOptions
    {
        /// <summary>
        /// Members take 0 through 9 in declaration order, so inserting or reordering one shifts the
        /// number of every later member.
        /// </summary>
        FAILURE_REASON_CHECKSUM_FAILURE,
        FAILURE_REASON_DUPLICATE_FILE,
        FAILURE_REASON_FILE_EXISTS,
        FAILURE_REASON_FOLDER_EXISTS,
        FAILURE_REASON_INSUFFICIENT_PERMISSION,
        FAILURE_REASON_LOCKED_FILE,
        FAILURE_REASON_MISSING_PARENT,
        FAILURE_REASON_STALE_FILE,
        FAILURE_REASON_UNAUTHORIZED,
        FAILURE_REASON_UNEXPECTED_FILE_VERSION
    };

    // States used by FilrConnector GUI
    public enum FilrServerStatusOptions
    {
        /// <summary>
        /// ONLINE is 0 here, so an unset field of this type reads as ONLINE, not UNKNOWN.
        /// </summary>
        ONLINE,
        SERVER_DOWN,
        SSL_CERT_ERROR,
        UNAUTHORIZED,
        SERVER_TOO_OLD,
        ACCESS_DISABLED,
        UNKNOWN
    }

    // Conflict State Enum
    public enum FilrConfictResult
    {
        /// <summary>
        /// MISSING_DATA is 0 and SUCCESS is 4, so the default value is MISSING_DATA.
        /// </summary>
        MISSING_DATA,
        NOT_FOUND,
        NOT_IN_CONFLICT,
        UNKNOWN,
        SUCCESS
    };
}
