/*
 * Plain data holders: a jackpot player's name and picture, and a jackpot skin's uniqueid, id,
 * worn, price and stattrak values, each filled by its constructor.
 */
using UnityEngine;

public class JackpotPlayer
{
    public string name;
    public Sprite pic;
    public JackpotPlayer(string player_name, Sprite player_pic)
    {
        name = player_name;
        pic = player_pic;
    }
}
public class JackpotSkin
{
    public int uniqueid;
    public int id, worn;
    public double price;
    public bool stattrak;

    public JackpotSkin(int uniqueidz, int idz, int wornz, double pricez, bool stattrakz)
    {
        uniqueid = uniqueidz;
        id = idz;
        worn = wornz;
        price = pricez;
        stattrak = stattrakz;
    }
}
