/// <summary>
/// Pairs an id and a quality in the fields id2 and quality2, set by the constructor.
/// </summary>
public class CoinflipWeapon2 {

	public int id2, quality2;


	public CoinflipWeapon2(int weaponid, int weaponquality)
	{
		this.id2 = weaponid;
		this.quality2 = weaponquality;
	}
}
