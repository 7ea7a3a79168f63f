namespace renvoZa
{
    /// <summary>
    /// Members have implicit values in declaration order, so inserting one shifts the numbers of
    /// every member after it.
    /// </summary>
    internal enum SuggestType
    {
        MatchKeep, // 匹配且保持
        MatchModify, // 匹配且不保持，需要修改
        MatchAdd,   // 匹配且不存在（修改）
        NoMatchModify,  // 不匹配且应该被修改
        NoMatchKeep,    // 不匹配且不应该被修改（保持）
        NoMatchDelete,  // 不匹配且无设备存在
        MatchDelete // 匹配且设备不存在
    }

    /// <summary>
    /// Members double as connection keys through ToString(), so DbConnect.ConnMain selects the
    /// "ConnMain" adapter; renaming a member changes which connection it opens.
    /// </summary>
    public enum DbConnect
    {
        ConnMain,
        DeviceParam,
        Province,
        EMS,//省调
        OPMS,//调度
        OMS,//缺陷
        PMS,//检修
        PeiWang,//配网
    }

    public enum SignalType{
        YX, // 遥信，现地无人
        YXOL,   // 遥信，被远动引用
        YK,     // 遥控，远控站控
        YKDK,   // 遥控 端控
        YC,     // 遥测
        YCOL,   // 遥测，被远动引用
        GJ,     // 事故总
        YT,
        YTDK,
        NONE    // 无类型
    }
    public enum DataEnum
    {
        Voltage,/*电压等级*/
        SpaceType,/*间隔类型*/
        DeviceType,/*设备类型*/
        WeizhiDevType,/*围栅设备类型*/
        SignalType,/*信号类型*/
        WarnLevel,
    }

    public enum AuditState
    {
        norm,   // 未变
        add,    // 增
        del,    // 删
        modify  // 改
    }

    public enum AuditLogType
    {
        Show,
        Modify,
        Delete,
        Export
    }
}
