/// <summary>
/// Holds a knife's sprite, name and filter strings, each set once by the constructor.
/// </summary>
public class CollectionKnife {

	public string sprite, name, filter;


	public CollectionKnife(string knifesprite, string knifename, string knifefilter)
	{
		this.sprite = knifesprite;
		this.name = knifename;
		this.filter = knifefilter;
	}
}
