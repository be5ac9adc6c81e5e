// Stand-in for Ultimate Mobile's UM_PurchaseResult (not the real plug-in): how a purchase ended.
public class UM_PurchaseResult
{
    public bool IsSucceeded;

    public UM_PurchaseResult(bool isSucceeded)
    {
        IsSucceeded = isSucceeded;
    }
}
