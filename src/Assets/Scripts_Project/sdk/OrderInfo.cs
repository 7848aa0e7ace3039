/// <summary>
/// 交给 SDK 支付的订单 (由服务器的 ResRechargeToClient 填写)
/// </summary>
public class OrderInfo
{
    public string goodsID;
    public string goodsName;
    public string goodsDesc;
    public string quantifier;
    public string cpOrderID;
    public string callbackUrl;
    public string extrasParams;
    /// <summary>
    /// price and amount are floats, so money values are held only to float precision.
    /// </summary>
    public float price;
    public float amount;
    public int count;
}
