/*
 * Plain data holder: a sprite name, a name and a list of collection ids, kept by reference, not
 * copied.
 */
using System.Collections.Generic;

public class CollectionItem {

	public string sprite, name;
	public List<int> collectionId;


	public CollectionItem(string itemsprite, string itemname, List<int> itemcollectionid)
	{
		this.sprite = itemsprite;
		this.name = itemname;
		this.collectionId = itemcollectionid;
	}
}
