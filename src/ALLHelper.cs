namespace Avatar
{
    /// <summary>
    /// 全局标志
    /// </summary>
    public static class ALLHelper
    {
        public static bool IsLoveDollars;//已注册
        public static bool IsDBPwdEmpty;//数据库无密码
        public static bool IsSaveSuccess;
        public static bool IsPreview;//预览（否则直接打印）
        public static bool IsEdit;//修改单据（否则新开单据）
        /// <summary>
        /// Starts empty, so every software number prints with its details until numbers are added
        /// here.
        /// </summary>
        public static int[] REPORT_NO_DETAIL = new int[0];//打印时不带明细的软件编号
    }

    /// <summary>
    /// 系统设置（tb_Setting，由 ReceiptHelper.InitSetting 读取）
    /// </summary>
    public static class Setting
    {
        /// <summary>
        /// These are only defaults; they stay in force until the stored settings are read.
        /// </summary>
        public static int Decimals = 2;//小数位数
        public static int PrintCopies = 1;//打印份数
        public static int DetailRows = 10;//单据详情行数
        public static bool IsShowGoodsList;//新增单据时显示商品列表
        public static bool IsAutoSaveGoods;//自动保存商品
        public static bool IsOnlyShowOwn;//普通用户只显示自己创建的单据
        public static bool IsCanEditIn30;//普通用户30分钟内可修改自己创建的单据
        public static bool IsCanDeleteIn30;//普通用户30分钟内可删除自己创建的单据
    }
}
