/// <summary>
/// Pairs an item id with a quality value, both set by the constructor.
/// </summary>
public class CoinflipWeapon {

	public int id, quality;


	public CoinflipWeapon(int weaponid, int weaponquality)
	{
		this.id = weaponid;
		this.quality = weaponquality;
	}
}
