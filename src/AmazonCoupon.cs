/// <summary>
/// Plain record of one coupon: its identifiers, dollar value and gold cost.
/// </summary>
public class AmazonCoupon
{
    public int ID;
    public string CouponType;
    public int CouponID;
    public double DollarValue;
    public int GoldCost;
}
