/// <summary>
/// Settings for one piece of content; phone and url default to empty, not null.
/// </summary>
public class GMAMetaData
{
	public string id;
	public long updated;
	public bool redownload;
	public string phone = string.Empty;
	public string url = string.Empty;
	public bool share;
}
