namespace Avatar
{
    /// <summary>
    /// 当前登录用户（Power：管理员 / 普通用户，Status：有效 / 失效）
    /// </summary>
    public static class CurrentUser
    {
        public static string Id, Username, Password, Power, Status;
    }

    /// <summary>
    /// 用户管理中正在编辑的用户
    /// </summary>
    public static class User
    {
        public static string Id, Username, Password, Power, Status;
    }
}
