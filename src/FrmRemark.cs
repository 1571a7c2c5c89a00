namespace Avatar
{
	/// <summary>
	/// 备注：与收款方式同为基础数据（Id + Content），共用同一编辑界面
	/// </summary>
	public class FrmRemark : FrmPaytype
	{
		public FrmRemark() : base("tb_Remark", "备注")
		{
		}
	}
}
