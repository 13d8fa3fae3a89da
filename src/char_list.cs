/*
 * Serializable data for one character: two type names, a price and a source string per form. The
 * empty constructor suits serializers.
 */
using UnityEngine;

[System.Serializable]
public class char_list {

	public string type;
	public string type_fly;
	public int price;
	public string source_simple;
	public string source_fly;

	public char_list(){ }

	public char_list(string type, string type_fly, int price, string source_simple, string source_fly){

		this.type = type;
		this.type_fly = type_fly;
		this.price = price;
		this.source_simple = source_simple;
		this.source_fly = source_fly;

	}

}
