namespace DDCX
{
    /// <summary>
    /// 当前登录的店铺
    /// </summary>
    public static class LoginModel
    {
        //登录店铺的编号,由调用方设置
        public static string BH;
    }
}
