public enum LoadStep
{
    /// <summary>
    /// The numbers in comments are step labels, not values. Enum values run 0 to 8, so
    /// check_rs_and_version is 3.
    /// </summary>
    none,               //None
    unpack_local_rs,     //1 解包本地资源
    connect,             //2 链接服务器
    check_rs_and_version,//4 检查资源和版本号
    download_rs_check_rs_info,//4.5 下载资源检查文件
    download_rs,         //5 下载资源
    create_account,      //6 创建账号
    login,               //7 登陆
    load_scene           //8 加载场景
}
