/*
 * Plain data holder for one weapon's id, name, quality, collection, crate, type and sprite name,
 * all set by the constructor.
 */
using UnityEngine;
using DG.Tweening;

public class Weapon {

	public int id, quality, collection, crate, type;
	public string name, sprite;


	public Weapon(int weaponid, string weaponname, int weaponquality, int weaponcollection, int weaponcrate, int weapontype, string weaponsprite)
	{
		this.id = weaponid;
		this.name = weaponname;
		this.quality = weaponquality;
		this.collection = weaponcollection;
		this.crate = weaponcrate;
		this.type = weapontype;
		this.sprite = weaponsprite;
	}
}
