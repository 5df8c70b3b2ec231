public class UIManager
{
	private static UIManager instance;

	public string buttonPhone;
	public string buttonWWW;
	public bool buttonShare;

	public static UIManager Instance()
	{
		if (instance == null)
			instance = new UIManager ();

		return instance;
	}

	public void ShowButtonPhone(string id, string url)
	{
		buttonPhone = url;
	}

	public void ShowButtonWWW(string id, string url)
	{
		buttonWWW = url;
	}

	public void ShowButtonShare()
	{
		buttonShare = true;
	}
}
