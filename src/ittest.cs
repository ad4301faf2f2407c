using UnityEngine;

/// <summary>
/// One variant of a part, as listed in TestItem.item and shown by Shops.
/// </summary>
[System.Serializable]
public class ittest
{
    public string Name;

    public int RecuireLVL;

    public int PriceMoney;

    public int PriceCristal;

    public string Stats;

    public GameObject[] item;

    public Texture[] Naklei;

    public Texture[] Vinil;

    public bool onlyctistal;

    public bool onlymoney;
}
