// Stand-in for Indy's FTP client IdFTP.TIdFTP (not in the tree), over System.Net.FtpWebRequest:
// each command is one request; ChangeDir only moves the remote folder the later requests use.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using IdComponent;
using IdFTPCommon;

namespace IdFTP
{
    public class TIdFTP : Component
    {
        string dir = "";
        bool connected;

        public string Host, Username, Password;
        public bool AutoLogin;
        public int TransferTimeout;
        public TIdFTPTransferType TransferType;
        public event TIdStatusEvent OnStatus;

        public TIdFTP(IComponent AOwner) { }

        public void Connect()
        {
            Status(TIdStatus.hsConnecting, "Connecting to " + Host + ".");
            try
            {
                Send(WebRequestMethods.Ftp.PrintWorkingDirectory, "", null);
                connected = true;
                Status(TIdStatus.hsConnected, "Connected.");
            }
            catch (WebException e)
            {
                Status(TIdStatus.hsDisconnected, e.Message);
            }
        }

        public bool Connected() => connected;

        public void MakeDir(string ADirName) => Send(WebRequestMethods.Ftp.MakeDirectory, ADirName, null);

        public void ChangeDir(string ADirName) => dir = Combine(ADirName);

        public void Put(string ASourceFile, string ADestFile, bool AAppend)
        {
            Status(TIdStatus.hsStatusText, "Uploading " + Path.GetFileName(ADestFile) + ".");
            using (FileStream source = File.OpenRead(ASourceFile))
                Send(AAppend ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile, ADestFile, source);
        }

        public void Disconnect()
        {
            connected = false;
            Status(TIdStatus.hsDisconnected, "Disconnected.");
        }

        string Combine(string path) => path.StartsWith("/") ? path : dir.TrimEnd('/') + "/" + path;

        void Send(string method, string path, Stream upload)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Host + "/" + Combine(path).TrimStart('/'));
            request.Method = method;
            request.Credentials = new NetworkCredential(Username, Password);
            request.UseBinary = TransferType == TIdFTPTransferType.ftBinary;
            if (TransferTimeout > 0) request.Timeout = request.ReadWriteTimeout = TransferTimeout * 1000;
            if (upload != null)
                using (Stream s = request.GetRequestStream()) upload.CopyTo(s);
            request.GetResponse().Close();
        }

        void Status(TIdStatus status, string text) => OnStatus?.Invoke(this, status, text);
    }
}
