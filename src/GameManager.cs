using UnityEngine;

/// <summary>
/// Sign-in to the platform's leaderboard; estado is the status text shown in the menu.
/// </summary>
public class GameManager
{
	public static GameManager Instance { get; } = new GameManager();
	public string estado="Sin conectar";
	public bool quiereConectar;
	bool conectado;

	public bool Authenticated
	{
		get { return conectado&&Social.localUser.authenticated; }
	}

	public void Authenticate()
	{
		estado="Conectando";
		Social.localUser.Authenticate(ok=>
		{
			conectado=ok;
			estado=ok?"Conectado":"Sin conectar";
		});
	}

	public void SignOut()
	{
		conectado=false;
		estado="Desconectado";
	}

	public void ShowAchievementsUI()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderboardUI()
	{
		Social.ShowLeaderboardUI();
	}
}
