/*
 * Holds one saved item: its unique id, item id, quality, worn value and StatTrak flag. The class
 * is [Serializable] with public fields, so JsonUtility writes and reads all five.
 */
using System;

[Serializable]
public class saveInfo {

	public int uniqueid, id, quality, worn;
	public bool stattrak;


	public saveInfo(int uniqueid, int id, int quality, int worn, bool stattrak)
	{
		this.uniqueid = uniqueid;
		this.id = id;
		this.quality = quality;
		this.worn = worn;
		this.stattrak = stattrak;
	}
}
