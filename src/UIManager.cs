/// <summary>
/// Eagerly created singleton that records button state: the phone and web URLs to show and whether
/// sharing is on. The id arguments are ignored.
/// </summary>
public class UIManager
{
	private static UIManager instance = new UIManager ();

	public string buttonPhone;
	public string buttonWWW;
	public bool buttonShare;

	public static UIManager Instance()
	{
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
