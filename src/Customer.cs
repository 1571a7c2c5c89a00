/*
 * Static fields carry one customer and one goods detail at a time, from the forms that fill them
 * to the code that saves them.
 */
namespace Avatar
{
    /// <summary>
    /// 客户信息
    /// </summary>
    public static class Customer
    {
        public static string CustomerNo, CustomerName, CustomerPhone, CustomerAddress;
    }

    /// <summary>
    /// 商品信息：正在保存的一行明细的商品
    /// </summary>
    public static class Goods
    {
        public static string GoodsNo, GoodsName, GoodsSpec, GoodsVer, GoodsUnit, Enterprise, DetailRemark;
        public static decimal GoodsPrice, Discount, DiscountPrice;
    }
}
