/// <summary>
/// Holds a sound's name, description and path, all set by the constructor.
/// </summary>
public class XMLSound
{
	public string name;
	public string description;
	public string path;

	public XMLSound (string name, string description, string path)
	{
		this.name = name;
		this.description = description;
		this.path = path;
	}
}
