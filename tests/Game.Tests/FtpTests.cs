/*
 * Starts an FTP server as a child process on a free loopback port, serving a temp folder, and
 * points FTP_HOST and the working directory at it. FTPUploadDownload is then driven through
 * FtpDownloadTest by pressing F, and the downloaded bytes must match what the server holds,
 * including after a truncation or a cut-off transfer. Upload, listing and delete are called on it
 * directly. Dispose restores the directory and the environment, stops the server, and only then
 * deletes the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>FTPUploadDownload against Debian's pyftpdlib on loopback, in the folder the script is given.</summary>
public class FtpTests : IDisposable
{
	const string User = "ftpuser", Pwd = "YOUR_FTP_PASSWORD";
	/// <summary>
	/// A new folder per test instance, so tests never share files.
	/// </summary>
	readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp" + Guid.NewGuid().ToString("N"))).FullName;
	readonly string cwd = Directory.GetCurrentDirectory(), served, local, url;
	readonly Process server;

	public FtpTests()
	{
		Engine.Reset();
		served = Directory.CreateDirectory(Path.Combine(root, "served")).FullName;
		local = Directory.CreateDirectory(Path.Combine(root, "local")).FullName;
		// Port 0 makes the OS choose a free port; the listener is stopped so the server can bind
		// that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// exec replaces the shell with python, so Kill in Dispose stops the server itself. -w
		// grants write access, which upload and delete need.
		server = Process.Start(new ProcessStartInfo("/bin/sh", $"-c \"exec /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p {port} -w -d '{served}' -u {User} -P {Pwd} 2>/dev/null\"") { UseShellExecute = false });
		// Polls for up to 10 seconds (100 tries of 100 ms). A server that never listens then shows
		// up as failed transfers.
		for (int i = 0; i < 100 && !Listens(port); i++) System.Threading.Thread.Sleep(100);
		Environment.SetEnvironmentVariable("FTP_HOST", "127.0.0.1:" + port);
		url = "ftp://127.0.0.1:" + port + "/";
		Directory.SetCurrentDirectory(local); // Application.dataPath
		Engine.paced = true;
	}

	static bool Listens(int port)
	{
		// A connection that succeeds means the port is listening, and a refused one means it is
		// not yet.
		try { using (new TcpClient("127.0.0.1", port)) return true; }
		catch (SocketException) { return false; }
	}

	public void Dispose()
	{
		Engine.paced = false;
		Engine.Reset();
		Directory.SetCurrentDirectory(cwd);
		Environment.SetEnvironmentVariable("FTP_HOST", null);
		// The server is stopped and waited on before the folder it serves is deleted.
		server.Kill();
		server.WaitForExit();
		Directory.Delete(root, true);
	}

	[Fact]
	public void KeyFDownloadsTheFileAndASecondDownloadResumesThePartlyPresentOne_UploadListDeleteWork()
	{
		byte[] data = new byte[200000];
		// Seed 7 gives the same random bytes on every run.
		new System.Random(7).NextBytes(data);
		File.WriteAllBytes(Path.Combine(served, "jboss.zip"), data);
		GameObject go = new GameObject("FTP");
		FTPUploadDownload ftp = go.AddComponent<FTPUploadDownload>();
		go.AddComponent<FtpDownloadTest>();
		string file = Path.Combine(local, "jboss.zip");
		// Done once the local file is at least as long as the served one.
		Func<bool> done = () => File.Exists(file) && new FileInfo(file).Length >= data.Length;

		Input.PressKey(KeyCode.F);
		Assert.True(Engine.RunUntil(done, 500));
		Engine.RunFrames(10);
		Assert.Equal(data, File.ReadAllBytes(file));

		// Cut to 70000 bytes, so the second press has to resume from there and still yield
		// identical bytes.
		using (FileStream part = new FileStream(file, FileMode.Open)) part.SetLength(70000);
		Input.PressKey(KeyCode.F);
		Assert.True(Engine.RunUntil(done, 500));
		Engine.RunFrames(10);
		Assert.Equal(data, File.ReadAllBytes(file));

		File.WriteAllText(Path.Combine(local, "up.txt"), "uploaded");
		// A wrong password must fail with WebException before the real upload.
		Assert.Throws<WebException>(() => ftp.FtpUpload(User, "wrong", Path.Combine(local, "up.txt"), url));
		ftp.FtpUpload(User, Pwd, Path.Combine(local, "up.txt"), url);
		Assert.Equal("uploaded", File.ReadAllText(Path.Combine(served, "up.txt")));
		Assert.Equal(new[] { "jboss.zip", "up.txt" }, Array.ConvertAll(ftp.FtpGetFilePath(User, Pwd, url), s => s.Trim()));
		ftp.FtpDelete(User, Pwd, url, "up.txt");
		Assert.False(File.Exists(Path.Combine(served, "up.txt")));
	}

	[Fact]
	public void ADownloadThatFailedOrWasCutOffResumesOnTheNextPress()
	{
		byte[] data = new byte[1000000];
		new System.Random(7).NextBytes(data);
		GameObject go = new GameObject("FTP");
		go.AddComponent<FTPUploadDownload>();
		go.AddComponent<FtpDownloadTest>();
		string file = Path.Combine(local, "jboss.zip");

		Input.PressKey(KeyCode.F); // not on the server yet
		Engine.RunFrames(20);
		File.WriteAllBytes(Path.Combine(served, "jboss.zip"), data);
		Input.PressKey(KeyCode.F);
		Assert.True(Engine.RunUntil(() => new FileInfo(file).Length > 0, 500));
		Input.PressKey(KeyCode.F); // mid-transfer: stops that download and resumes it
		Assert.True(Engine.RunUntil(() => new FileInfo(file).Length >= data.Length, 500));
		Engine.RunFrames(10);
		Assert.Equal(data, File.ReadAllBytes(file));
	}
}
