/*
 * Pressing F starts a background FTP download through the FTPUploadDownload component on the same
 * GameObject; Start looks that component up once.
 */
using UnityEngine;

public class FtpDownloadTest : MonoBehaviour {
   private FTPUploadDownload ftpdownload;
	// Use this for initialization
	void Start () {
        ftpdownload = GetComponent<FTPUploadDownload>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.F))
        {
            //启动下载线程
            DownLoadStart();
        }
	}
    private void DownLoadStart()
    {
        string userId = "ftpuser";
        string pwd = "YOUR_FTP_PASSWORD";
        string ftpPath = "ftp://192.168.1.106/";
        // When the FTP_HOST environment variable is set, its value replaces the default host.
        ftpPath = "ftp://" + (System.Environment.GetEnvironmentVariable("FTP_HOST") ?? "192.168.1.106") + "/";
        // Ends with a separator because the download joins this directory and the file name
        // directly.
        string diskfile = Application.dataPath + "/";
        string fileName = "jboss.zip";
        ftpdownload.SetDownLoad(userId, pwd, ftpPath, diskfile, fileName);
    }
}
