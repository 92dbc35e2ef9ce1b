/*
 * Row holding an id, an appear flag and an orientation number from columns 0 to 2.
 */
using UnityEngine;

public class CardSubData : DataSet
{
    public CardSubData()
	{}
	[Parse(0, true)]
	public int Id 	    { get; private set; }
	[Parse(1)]
	public bool IsAppear 	{ get; private set; }
	[Parse(2)]
	public int Orientation 	{ get; private set; }


}
