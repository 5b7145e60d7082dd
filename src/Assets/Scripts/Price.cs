/// <summary>
/// Plain record of an id, a name and an array of prices, the array stored by reference.
/// </summary>
public class Price {

	public int id;
	public string name;
	public double[] p_price;


	public Price(int priceid, string pricename, double[] priceprice)
	{
		this.id = priceid;
		this.name = pricename;
		this.p_price = priceprice;
	}
}
