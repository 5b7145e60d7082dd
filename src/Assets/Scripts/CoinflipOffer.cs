/// <summary>
/// Bundles three integers (PName, PPic and PItems), set in that order by the constructor.
/// </summary>
public class CoinflipOffer {

	public int PName, PPic, PItems;


	public CoinflipOffer(int offername, int offerpic, int offeritems)
	{
		this.PName = offername;
		this.PPic = offerpic;
		this.PItems = offeritems;
	}
}
