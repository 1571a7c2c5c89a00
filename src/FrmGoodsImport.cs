/*
 * Goods import reuses the base import form. The base constructor receives the caption "商品", ten
 * column headers and a per-row callback. The callback copies row i's cells into the static Goods
 * fields and returns the result of ReceiptHelper.AddGoods.
 */
namespace Avatar
{
	/// <summary>
	/// 批量导入商品信息：与批量导入客户信息共用同一导入界面
	/// </summary>
	public class FrmGoodsImport : FrmCustomerImport
	{
		public FrmGoodsImport() : base("商品", new[] { "商品编号", "商品名称", "规格", "型号", "单位", "单价", "折扣", "折扣价", "生产企业", "备注" }, (gv, i) =>
		{
			// Cell indices 0 to 9 follow the header array order. Text cells are trimmed, while
			// price, discount and discounted price are read as decimals.
			Goods.GoodsNo = GcHelper.GetString(gv, i, 0).Trim();
			Goods.GoodsName = GcHelper.GetString(gv, i, 1).Trim();
			Goods.GoodsSpec = GcHelper.GetString(gv, i, 2).Trim();
			Goods.GoodsVer = GcHelper.GetString(gv, i, 3).Trim();
			Goods.GoodsUnit = GcHelper.GetString(gv, i, 4).Trim();
			Goods.GoodsPrice = GcHelper.GetDecimal(gv, i, 5);
			Goods.Discount = GcHelper.GetDecimal(gv, i, 6);
			Goods.DiscountPrice = GcHelper.GetDecimal(gv, i, 7);
			Goods.Enterprise = GcHelper.GetString(gv, i, 8).Trim();
			Goods.DetailRemark = GcHelper.GetString(gv, i, 9).Trim();
			return ReceiptHelper.AddGoods();
		})
		{
		}
	}
}
