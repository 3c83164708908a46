// Stand-in for the game's PHP server: accounts in memory, each endpoint answered by its file name as the scripts read it.
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web;

namespace GameServer;

public class Server
{
	class Account
	{
		public string Password, LastName, HighScore = "0", LastScore = "0";
		public int Id, GamesPlayed;
		public bool HasGame;
	}

	readonly Dictionary<string, Account> accounts = new();
	readonly HttpListener listener = new();
	readonly string auth, appAuth;

	// usage: GameServer PORT AUTH APP_AUTH
	public static void Main(string[] args)
	{
		new Server(int.Parse(args[0]), args[1], args[2]);
		Console.WriteLine($"game server on http://127.0.0.1:{args[0]}");
		Thread.Sleep(Timeout.Infinite);
	}

	public Server(int port, string auth, string appAuth)
	{
		this.auth = auth;
		this.appAuth = appAuth;
		listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (true) {
			HttpListenerContext context = await listener.GetContextAsync();
			string body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
			string endpoint = Path.GetFileName(context.Request.Url.AbsolutePath), reply;
			lock (accounts) reply = Answer(endpoint, HttpUtility.ParseQueryString(body));
			Console.WriteLine($"{endpoint}: {reply}");
			context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply));
			context.Response.Close();
		}
	}

	string Answer(string endpoint, NameValueCollection form)
	{
		accounts.TryGetValue(form["user"] ?? form["email"] ?? "", out Account account);
		switch (endpoint) {
		case "register.php":
			if (account != null) return "User already exists";
			accounts[form["user"]] = new Account { Password = form["password"], LastName = form["lastName"], Id = accounts.Count + 1 };
			return "Succesfully Created User";
		case "login.php":
			if (form["auth"] != auth) return "Authentication Failed";
			if (account == null) return "Username does not exist";
			if (account.Password != form["password"]) return "Authentication Failed";
			if (account.HasGame) return "login-SUCCESS";
			account.HasGame = true;
			return "Succesfully Created Game Information";
		case "getdata.php":
			if (form["auth"] != appAuth || account == null || account.Password != form["password"]) return "Authentication Failed";
			return $"{account.Id},{account.HighScore},{account.LastScore},{account.GamesPlayed}";
		case "resetpass.php":
			if (form["auth"] != auth) return "Authentication Failed";
			return account != null && account.LastName == form["lastname"] ? "login-FOUND" : "Username does not exist";
		case "recordscore.php":
			account = accounts.Values.FirstOrDefault(a => a.Id.ToString() == form["uid"]);
			if (account == null) return "Username does not exist";
			account.LastScore = form["score"];
			account.HighScore = form["highscore"];
			account.GamesPlayed++;
			return "Successfully Recorded";
		}
		return "Unknown endpoint";
	}
}
