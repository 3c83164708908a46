using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, against the server stand-in started in this process on a free port.
public abstract class Play
{
	/// <summary>
	/// Static, so all tests share one server and its accounts; the per-instance GUID email keeps
	/// each test's account apart.
	/// </summary>
	static readonly int port = FreePort();
	static readonly GameServer.Server server = new GameServer.Server(port, "YOUR_AUTH_CODE", "YOUR_APP_AUTH_CODE");
	protected readonly string email = System.Guid.NewGuid().ToString("N") + "@example.org";

	protected Play()
	{
		System.Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
		PlayerPrefs.file = System.IO.Path.GetTempFileName();
		PlayerPrefs.Reload();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Random.InitState(0);
		Host.Start();
	}

	static int FreePort()
	{
		// Port 0 lets the system pick a free port, which is then released so the server can bind
		// it.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int free = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return free;
	}

	protected static void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }
	protected static string Text(string name) => Host.TextOf(GameObject.Find(name));
	protected static bool Seen(string name) => Engine.objects.Any(o => o.name == name && Host.Seen(o));
	protected static int Count(string name) => Engine.objects.Count(o => o.name == name);
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static SaveScript Save => Get<SaveScript>("Save");

	protected void Register(string password = "pw", string retyped = "pw") =>
		Run("click RegisterButton", "type FirstName Ann", "type LastName Lee", "type RegEmail " + email, "type RegPassword " + password, "type RetypePassword " + retyped, "click SubmitRegister", "wait 2");

	protected void LogIn(string password = "pw") => Run("type LoginEmail " + email, "type LoginPassword " + password, "click LoginButton", "wait 4");
}
