// Stand-in for Ultimate Mobile's UM_InAppProduct (not the real plug-in): a store product's id and kind.
public class UM_InAppProduct
{
    public string id;
    public bool IsConsumable;

    public UM_InAppProduct(string id, bool isConsumable)
    {
        this.id = id;
        IsConsumable = isConsumable;
    }
}
