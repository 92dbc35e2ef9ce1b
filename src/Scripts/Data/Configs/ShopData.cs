/*
 * A shop table row; only its Id column is read.
 */
using UnityEngine;

public class ShopData : DataSet
{
    public ShopData() { }

    [Parse(0, true)]
    public int Id { get; private set; }
}
