using UnityEngine;
using System.IO;
using System.Threading;
using System.Net;

/// <summary>
/// Listing, upload and delete block the calling thread. Only SetDownLoad runs its work on a
/// separate thread.
/// </summary>
public class FTPUploadDownload : MonoBehaviour {

    private string UserId;
    private string Pwd;
    private string FtpPath;
    private string FilePath;
    private string FileName;
    private Thread threadDownload;
    private bool threadIsStop;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    //获取ftp上文件目录列表
    # region 获取ftp上文件目录列表
    public string[] FtpGetFilePath(string userId, string pwd,string ftpPath)       
    {
        WebResponse response = null;
        try
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            FtpWebRequest ftp;
            ftp = (FtpWebRequest)FtpWebRequest.Create(new System.Uri(ftpPath));
            ftp.UseBinary = true;
            ftp.Credentials = new NetworkCredential(userId, pwd);
            ftp.Method = WebRequestMethods.Ftp.ListDirectory;
            // UsePassive false selects active mode, where the server opens the data connection
            // back to the client.
            ftp.UsePassive = false;
            response = ftp.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string line = reader.ReadLine();
            while (line != null)
            {
                result.Append(line);
                result.Append("\n");
                line = reader.ReadLine();
            }
            // to remove the trailing '\n'
            result.Remove(result.ToString().LastIndexOf('\n'), 1);
            reader.Close();
            response.Close();
            // Example: lines a and b build "a\nb\n", the trailing newline is dropped, and the
            // split gives ["a","b"]. An empty listing has no '\n', so Remove gets index -1 and
            // throws, and the catch returns null as for any other failure.
            return result.ToString().Split('\n');
        }
        catch (System.Exception)
        {
            if (response != null) response.Close();
            return null;
        }
    }
    #endregion 
    //上传文件
    #region 上传文件
    public  void FtpUpload(string userId, string pwd, string filename,string ftpPath)
    {
        FileInfo fileInf = new FileInfo(filename);
        FtpWebRequest reqFTP;

        //根据uri创建FtpWebRequest对象
        reqFTP = (FtpWebRequest)FtpWebRequest.Create(new System.Uri(ftpPath + fileInf.Name));
        //ftp用户名和密码
        reqFTP.Credentials = new NetworkCredential(userId, pwd);
        reqFTP.UsePassive = false;
        //默认为true，连接不会被关闭
        // 在一个命令之后被执行
        reqFTP.KeepAlive = false;
        //指定执行什么命令
        reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
        //指定数据传输类型
        reqFTP.UseBinary = true;
        //上传文件时通知服务器文件的大小
        reqFTP.ContentLength = fileInf.Length;
        //缓冲大小设置为2kb
        int buffLength = 2048;
        // The file is copied in 2048-byte chunks. Read returns 0 only at end of file.
        byte[] buff = new byte[buffLength];
        int contentLen;

        // 打开一个文件流 (System.IO.FileStream) 去读上传的文件
        FileStream fs = fileInf.OpenRead();
        System.IO.Stream requestStream = null;
        try
        {
            requestStream = reqFTP.GetRequestStream();
            contentLen = fs.Read(buff, 0, buffLength);
            while (contentLen != 0)
            {
                requestStream.Write(buff, 0, contentLen);
                contentLen = fs.Read(buff, 0, buffLength);
            }

            
            requestStream.Close();
            fs.Close();
        }
        catch
        {
            // A refused connection or a failed write reaches the caller, as in the other calls.
            fs.Close();
            if (requestStream != null) requestStream.Close();
            throw;
        }
    }
    #endregion

    //删除Ftp上文件
    #region 删除Ftp上文件
    public  void FtpDelete(string userId, string pwd, string ftpPath,string fileName)
    {
        // The remote URI is ftpPath + fileName, so ftpPath needs a trailing '/'. Any failure,
        // including a missing file, reaches the caller as an exception.
        try
        {
            //创建uri
            FtpWebRequest fileRequest = (FtpWebRequest)System.Net.WebRequest.Create(new System.Uri(ftpPath + fileName));
            //指定数据传输类型
            fileRequest.Method = WebRequestMethods.Ftp.DeleteFile;
            fileRequest.UseBinary = true;
            //ftp用户名和密码
            fileRequest.Credentials = new NetworkCredential(userId, pwd);
            fileRequest.UsePassive = false;

            FtpWebResponse file = (FtpWebResponse)fileRequest.GetResponse();
            string Message = file.StatusDescription;
            file.Close();
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    //下载文件到指定目录
    #region 下载文件到指定目录
    public void SetDownLoad(string userId, string pwd, string ftpPath, string filePath, string fileName)
    {
        // ThreadStart takes no arguments, so the parameters are parked in fields that
        // threadDownloadFucntion reads when the thread runs.
        UserId = userId;
        Pwd = pwd;
        FtpPath = ftpPath;
        FilePath = filePath;
        FileName = fileName;
        if (threadDownload == null)
        {
            threadDownload = new Thread(new ThreadStart(threadDownloadFucntion));
            threadIsStop = true;
        }
        else if(!threadIsStop)
        {
            // threadIsStop is false after any start and is not reset when a download ends. So
            // every call after the first aborts the previous thread, running or not, waits until it
            // has let go of the file, and builds a new one, since a started Thread cannot be started
            // again.
            threadDownload.Abort();
            threadDownload.Join();
            threadDownload = new Thread(new ThreadStart(threadDownloadFucntion));
            threadIsStop = true;
        }
        if(threadIsStop)
        {
            threadDownload.Start();
            threadIsStop = false;
        }
    }

    /// <summary>
    /// Runs on the worker thread, so nothing reached from here may call Unity APIs, which are
    /// main-thread only.
    /// </summary>
    private void threadDownloadFucntion()
    {
        FtpDownload(UserId, Pwd, FtpPath, FilePath, FileName);
    }

    /// <summary>
    /// Blocks until the whole file is read. Calling it directly instead of through SetDownLoad ties
    /// up the calling thread.
    /// </summary>
    public void FtpDownload(string userId, string pwd, string ftpPath, string filePath, string fileName)	
    {
        FileStream outputStream = null;
        FtpWebResponse response = null;
        try
        {
            //打开一个FTP连接
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(new System.Uri(ftpPath  + fileName));
            //指定数据传输类型
            reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
            reqFTP.UseBinary = true;
            //ftp用户名和密码
            reqFTP.Credentials = new NetworkCredential(userId, pwd);
            // Passive mode here means the client opens the data connection, unlike the listing,
            // upload and delete calls.
            reqFTP.UsePassive = true;
            //如果本地文件已存在就从其已有长度处续传
            // filePath and fileName are joined directly, so filePath must end with a path
            // separator.
            string outPutFile = filePath  + fileName;
            if (System.IO.File.Exists(outPutFile))
            {
                // Resume: if the local file already holds 1,000,000 bytes, the server is asked to
                // start sending at byte 1,000,000 and the new bytes are appended.
                reqFTP.ContentOffset = new FileInfo(outPutFile).Length;
                outputStream = new FileStream(outPutFile, FileMode.Append, FileAccess.Write);
            }else
            {
                outputStream = new FileStream(outPutFile, FileMode.Create, FileAccess.Write);	
            }
            //获取FTP服务器的相应
            response = (FtpWebResponse)reqFTP.GetResponse();
            //获取从ftp下来的信息流
            Stream ftpStream = response.GetResponseStream();
            //获取一下ftp上文件的大小
            long cl = response.ContentLength;
            //缓冲大小        
            int bufferSize = 2048;
            int readCount;
            byte[] buffer = new byte[bufferSize];
            //读取ftp服务器上的信息
            readCount = ftpStream.Read(buffer, 0, bufferSize);
            // Read returns 0 only at the end of the server stream.
            while (readCount > 0)
            {
                //写文件
                outputStream.Write(buffer, 0, readCount);
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                // A 1 ms pause per 2048-byte chunk yields the CPU and caps throughput at roughly 2
                // MB/s.
                Thread.Sleep(1);
            }
            ftpStream.Close();
            outputStream.Close();
            response.Close();    	
            reqFTP.Abort();		
        }
        catch (System.Exception ex)
        {
            // A refused request, a failed read or an abort lets go of the local file, so that a
            // later resume can open it.
            if (outputStream != null) outputStream.Close();
            if (response != null) response.Close();
            throw ex;
        }
    }
    #endregion
    /// <summary>
    /// Stops the worker so it cannot outlive the component. The next download of the same file
    /// resumes from whatever length is on disk.
    /// </summary>
    void OnDestroy()
    {
        if(threadDownload != null)
            threadDownload.Abort();
    }
}
