/*
 * Builds an in-memory lookup from numeric table codes, stored as decimal strings, to D5000
 * database table names. The public field dic is created empty by its initializer, and the
 * constructor then calls the private InitTableConfig once, which inserts every listed code/name
 * pair with Dictionary.Add. Nothing is read from outside at run time and no other state is kept,
 * so each new instance rebuilds its own full copy. Callers read the result straight from dic by
 * code, using the indexer, TryGetValue or ContainsKey. Because the field is public and writable,
 * callers can also change its contents after construction.
 */
using System.Collections.Generic;

namespace renvoZa
{
    /// <summary>
    /// Has a single data member, the public dictionary, and no other members besides the
    /// constructor and its private fill method. The field initializer runs before the constructor
    /// body, so InitTableConfig always finds a non-null, empty dictionary to add to. If any Add
    /// inside InitTableConfig threw, the exception would leave the constructor and no instance
    /// would be returned, so callers never receive a partly filled table. Instances do not share
    /// their dictionaries; each D5000Table allocates and fills its own.
    /// </summary>
    public class D5000Table
    {

        /// <summary>
        /// 定义一个字典类型变量dic，用来象征D5000的表
        /// </summary>
        public Dictionary<string, string> dic = new Dictionary<string, string>();

        /// <summary>
        /// 构造函数，用于初始化配置表
        /// </summary>
        public D5000Table()
        {
            //初始化D5000表
            InitTableConfig();

        }


        /// <summary>
        /// 初始化D5000表
        /// </summary>
        private void InitTableConfig()
        {
            // Keys use the default ordinal, case-sensitive string comparer, so a lookup must pass
            // the exact decimal text, with no padding or spaces. dic["1"] yields "SYS_TABLE_INFO",
            // but dic["01"] or dic[" 1"] finds nothing. A caller that holds an int code must
            // convert it first; 1.ToString() gives "1" and matches. Dictionary.Add throws
            // ArgumentException when the key is already present, so every key added in this method
            // has to be unique, or construction stops at the repeated key.
            dic.Add("1", "SYS_TABLE_INFO");         //系统表目录（表结构定义，表名与子系统台账客户端显示的表名对应）
            // The codes are not contiguous. After "2" the next key added is "5", so "3" and "4"
            // are never present. Reading dic["3"] through the indexer throws KeyNotFoundException,
            // while dic.TryGetValue("3", out var name) returns false and leaves name null, and
            // ContainsKey("3") returns false. Code that walks a numeric range and looks up each
            // number should use TryGetValue or ContainsKey, because many more gaps follow further
            // down.
            dic.Add("2", "SYS_COLUMN_INFO");    //系统表字段目录表	（每个系统表的字段定义）
            dic.Add("5", "SYS_MENU_INFO");      //菜单主表（菜单的组织结构）
            dic.Add("6", "SYS_MENU_RELEVANT");      //菜单从表(菜单与表的对应关系)
            // Codes 7 and 8 sit next to each other, but the dictionary stores only a flat
            // code-to-name mapping, with no link between entries. Any master/detail pairing
            // between two codes exists only in the names and their trailing comments, so a caller
            // that needs both tables has to look up each code separately.
            dic.Add("7", "INDEX_DEFINE_INFO");      //索引定义表（主表）
            dic.Add("8", "INDEX_FIELD_DEFINE_INFO");        //索引定义表（从表）
            dic.Add("9", "MODEL_LOCK_INFO");        //锁定断路器的虚遥信
            dic.Add("10", "TRIGGER_RELATION");      //数据库触发器中间表
            dic.Add("11", "MODEL_STATIC_RULES");        //模型建模规则
            dic.Add("12", "SYS_TRIGGER_ACTIONS");       //触发器规则定义表
            dic.Add("13", "SYS_TRIGGER_FLAG");      //触发器状态表
            // Codes 14 and 15 are skipped between SYS_TRIGGER_FLAG (13) and PERM_ROLE_CONTEXT
            // (16). From 16 onward the PERM_ names use key strings of two digits. If a caller
            // sorts the keys as strings rather than as numbers, "16" sorts before "2" and "1001"
            // sorts before "2". Parse the keys to int before sorting when numeric order matters.
            dic.Add("16", "PERM_ROLE_CONTEXT");     //角色主界面管理表
            dic.Add("17", "PERM_TABLE_DEFINE");     //表信息维护表
            dic.Add("18", "ETL_DEVICE_ID_MAP");     //维表ID映射关系记录表
            dic.Add("19", "PERM_PRIV_DEF");     //信息复制表
            dic.Add("20", "PERM_CONFIG");       //权限配置监表
            // Codes 21 and 22 hold the plain PERM_ROLE and PERM_USER names. The longer PERM_ROLE_*
            // and PERM_USER_* entries below are separate keys with separate strings. Because
            // matching is on the whole string, searching the values for "PERM_ROLE" finds only
            // code 21, not 16 or 28 to 38.
            dic.Add("21", "PERM_ROLE");     //主界面内容
            dic.Add("22", "PERM_USER");     //人员基本信息
            dic.Add("23", "PERM_GROUP");        //专业分工表
            dic.Add("24", "PERM_OPERATE");      //操作业务分工表
            dic.Add("25", "PERM_DEVICE_TAG");       //设备操作分工表
            dic.Add("26", "PERM_USER_ROLE");        //个人用户配置界面
            dic.Add("27", "PERM_GROUP_NODE");       //图形分区
            // From here the role-side names (PERM_ROLE_*, codes 28 to 38 except 30) are mirrored
            // by user-side names (PERM_USER_*, codes 39 to 49). Where a role name has a user twin,
            // the user code is the role code plus 11. For example, PERM_ROLE_OPER is 28 and
            // PERM_USER_OPER is 39, and PERM_ROLE_REP_SPE is 38 and PERM_USER_REP_SPE is 49. This
            // offset is a pattern in these entries, and nothing in the dictionary enforces it.
            dic.Add("28", "PERM_ROLE_OPER");        //业务权限控制一级窗口表
            dic.Add("29", "PERM_ROLE_PIC");     //图形权限
            // Code 30 interrupts the PERM_ROLE_* run with MODEL_REGION_INFO. Its plus-11 partner,
            // code 41, is PERM_USER_CONTEXT, so the role-to-user offset does not hold at this
            // position. Derive a user code from a role code by adding 11 only after checking that
            // both names share the same suffix.
            dic.Add("30", "MODEL_REGION_INFO");     //分区对象分工配置(区域编码定义，用来控制遥控，刷新等权限的分界)
            dic.Add("31", "PERM_ROLE_INTERFACE");       //接口权限表
            dic.Add("32", "PERM_ROLE_TAG");     //操作挂牌权限配置表
            dic.Add("33", "PERM_ROLE_RESREGION");       //角色监视权限表
            dic.Add("34", "PERM_ROLE_TAB_SPE");     //谣信发布权限控制
            dic.Add("35", "PERM_ROLE_COL_SPE");     //特定数据表字段一致性控制
            dic.Add("36", "PERM_ROLE_PRCD_SPE");        //特定内容的数据唯一性控制
            dic.Add("37", "PERM_ROLE_ATVD_SPE");        //操作命令发布唯一性控制
            dic.Add("38", "PERM_ROLE_REP_SPE");     //操作命令回复唯一性控制
            // This starts the user-side half of the mirrored block. The run goes up to code 49,
            // and codes 39 through 49 each end in the same suffix as the role entry eleven codes
            // lower, except code 41. After 49 the keys jump to 50 for the process and activity
            // definitions.
            dic.Add("39", "PERM_USER_OPER");        //操作业务权限控制一级窗口
            dic.Add("40", "PERM_USER_PIC");     //图形权限
            dic.Add("41", "PERM_USER_CONTEXT");     //人员个性化设置
            dic.Add("42", "PERM_USER_INTERFACE");       //接口权限表
            dic.Add("43", "PERM_USER_TAG");     //挂牌权限表
            dic.Add("44", "PERM_USER_RESREGION");       //人员监视区域配置
            dic.Add("45", "PERM_USER_TAB_SPE");     //谣信发布权限控制
            dic.Add("46", "PERM_USER_COL_SPE");     //特定数据表字段一致性控制
            dic.Add("47", "PERM_USER_PRCD_SPE");        //特定内容的数据唯一性控制
            dic.Add("48", "PERM_USER_ATVD_SPE");        //操作命令发布唯一性控制
            dic.Add("49", "PERM_USER_REP_SPE");     //操作命令回复唯一性控制
            dic.Add("50", "PROCESS_DEFINE");        //流程定义
            dic.Add("51", "ACTIVITY_DEFINE");       //活动定义
            // Codes 52 and 53 hold SYS_PRIV_P_SPE_DEF and SYS_PRIV_ACT_SPE_DEF, and codes 54 and
            // 55 hold the same names with a trailing 2, two codes higher. The digit is part of the
            // stored string. A value search for "SYS_PRIV_P_SPE_DEF" therefore matches only code
            // 52, and code 54 needs the full "SYS_PRIV_P_SPE_DEF2". Codes 56 to 59 are not added.
            dic.Add("52", "SYS_PRIV_P_SPE_DEF");        //流程权限定义
            dic.Add("53", "SYS_PRIV_ACT_SPE_DEF");      //活动权限定义
            dic.Add("54", "SYS_PRIV_P_SPE_DEF2");       //流程权限定义
            dic.Add("55", "SYS_PRIV_ACT_SPE_DEF2");     //活动权限定义
            // The SYS_PRIV_* block restarts at 60. The suffixed variants do not follow their base
            // name at a fixed distance. SYS_PRIV_G_SPE_DEF is 66, its 2 variant is 69, its 3
            // variant is 75 and its 4 variant is 76. SYS_PRIV_T_SPE_DEF is 65 and its 2 variant is
            // 74. Each variant must be read by its own key, because no key can be computed from
            // another.
            dic.Add("60", "SYS_PRIV_FUNC_DEF");     //功能定义
            dic.Add("61", "SYS_PRIV_ROLE_DEF");     //角色定义
            dic.Add("62", "SYS_PRIV_GRP_DEF");      //组定义
            dic.Add("63", "SYS_PRIV_USER_D_DEF");       //用户指派数据区定义
            dic.Add("64", "SYS_PRIV_USER_R_DEF");       //用户指派监视区域定义
            dic.Add("65", "SYS_PRIV_T_SPE_DEF");        //表特权定义
            dic.Add("66", "SYS_PRIV_G_SPE_DEF");        //特定操作定义
            dic.Add("67", "SYS_PRIV_R_SPE_DEF");        //特殊监视区域定义
            dic.Add("68", "SYS_PRIV_COL_DEF");      //字段特权定义
            dic.Add("69", "SYS_PRIV_G_SPE_DEF2");       //特定操作定义
            // Code 70 is followed by 72, so "71" is absent from the table, and a TryGetValue for
            // it returns false. The SYS_PRIV_* names then continue at 72 to 77. This shows that
            // one name prefix can be split across non-adjacent key runs, so grouping by prefix has
            // to scan the values, not a key range.
            dic.Add("70", "DATABASE_STATUS_INFO");      //各服务器数据库状态表
            dic.Add("72", "SYS_PRIV_AT_SPE_DEF");       //高级特权下发表
            dic.Add("73", "SYS_PRIV_AT_SPE_DEF2");      //高级特权下发备份表
            dic.Add("74", "SYS_PRIV_T_SPE_DEF2");       //表权限字段权限表
            dic.Add("75", "SYS_PRIV_G_SPE_DEF3");       //特定操作需授权表
            dic.Add("76", "SYS_PRIV_G_SPE_DEF4");       //特定操作需OP表
            dic.Add("77", "SYS_PRIV_R_SPE_DEF2");       //监视权限的特殊控制
            // Codes 80 and 81 are added, 82 is skipped, and 83 and 84 follow. Lookups for 82 fail
            // in the same way as the other gaps. Every value added in this method is written in
            // upper case, so a case-sensitive value search for "resp_area_def" would find nothing,
            // even though the string comparer applies only to keys.
            dic.Add("80", "RESP_AREA_DEF");     //响应区域配置表
            dic.Add("81", "RESP_AREA_LAYER");       //响应层配置表
            dic.Add("83", "GRAPH_COMMON_DATA_DEFINE");      //图形公共数据定义
            dic.Add("84", "GRAPH_APP_PIXMAP");      //公共图片定义
            // From 90 the keys run to 99 with 93 skipped. Code 99 is a performance test table that
            // is added like any other. Nothing in this method marks or filters test entries, so
            // they appear in lookups and whenever dic is enumerated, and callers must filter them
            // out themselves if they are not wanted.
            dic.Add("90", "COLOR_CONFIG");      //颜色配置表
            dic.Add("91", "ELECTRIC_ISLAND");       //电器分岛表
            dic.Add("92", "GRAPH_TYPE_INFO");       //图形类型配置表
            dic.Add("94", "GRAPH_INFO_NET");        //图形信息表
            dic.Add("95", "SYS_DOMAIN_INFO");       //图形应用域定义
            dic.Add("96", "USER_CUSTOM");       //客户自定义
            dic.Add("97", "DIFF_TABLE_COPY");       //差异表对应CASE中的数据
            dic.Add("98", "FAC_TOPO_GRAPH");        //快速图形链接关系
            dic.Add("99", "TESTFORDB");     //数据库性能测试
            // The alarm definitions occupy 100 to 107. The keys then jump to 112, leaving 108 to
            // 111 absent. Keys are string literals, so the gaps carry no meaning in code. A caller
            // must not infer that a code between two present keys belongs to the same family.
            dic.Add("100", "ALARM_ACTION_DEFINE");      //告警操作定义
            dic.Add("101", "ALARM_BEHAVIOR_DEFINE");        //告警行为定义
            dic.Add("102", "ALARM_TYPE_DEFINE");        //告警类型定义
            dic.Add("103", "ALARM_DEFAULT_DEFINE");     //告警默认配置
            dic.Add("104", "ALARM_CUSTOM_TYPE_DEFINE");     //告警类型自定义定义
            dic.Add("105", "ALARM_CUSTOM_DEFINE");      //告警自定义定义
            dic.Add("106", "ALARM_NODE_DEFINE");        //告警节点定义
            dic.Add("107", "SOUND_FILE_IN_TABLE_DEFINE");       //音频表定义信息
            dic.Add("112", "WARN_FG_INFO");     //预警定义表
            dic.Add("113", "WARN_LOCAL_MESSAGE_INFO");      //本地预警消息表
            dic.Add("114", "WARN_UNFG_MESSAGE_INFO");       //非调度预警消息表
            dic.Add("115", "WARN_SYNTHESIS_INFO");      //预警综合表
            // The keys jump from 115 to 160, where the MNG_ node and process management names
            // begin. The trailing comments on some of these entries end in an exclamation mark,
            // but comments are not stored. Only the code and the name string reach the dictionary,
            // so nothing distinguishes these entries at run time.
            dic.Add("160", "MNG_NODE_INFO");        //节点主表！
            dic.Add("161", "SERVICES_INFO");        //服务配置信息
            dic.Add("162", "MNG_NODE_APP_INFO");        //节点信息表！
            dic.Add("163", "MNG_SYS_DISTRIBUTING_INFO");        //系统部署信息！
            dic.Add("164", "MNG_PROCESS_INFO");     //进程配置信息
            dic.Add("165", "MNG_PROC_STATUS_INFO");     //进程状态信息
            dic.Add("166", "MNG_APP_STATUS_INFO");      //应用在线状态信息
            dic.Add("167", "MNG_HARD_DISK_INFO");       //DM磁盘占用信息
            dic.Add("168", "MNG_CPU_MEM_INFO");     //CPU及内存负荷信息
            dic.Add("169", "MNG_PARA_SECTION");     //应用参数组定义
            dic.Add("170", "MNG_PARA_KEYVALUE");        //应用参数键值定义
            dic.Add("171", "MNG_NET_STATUS_INFO");      //通信状态信息
            dic.Add("172", "MNG_APP_DUTY_INFO");        //应用值班信息
            dic.Add("173", "MNG_TIMER_INFO");       //定时触发任务
            // Code 174 is skipped between MNG_TIMER_INFO (173) and MNG_SWITCH_INFO (175). The MNG_
            // run ends at 177. Code 178 holds SYS_PROC_INFO, which does not share the prefix, so
            // filtering values by "MNG_" returns codes 160 and 162 to 177 minus 174, not 161 or
            // 178.
            dic.Add("175", "MNG_SWITCH_INFO");      //网络交换机
            dic.Add("176", "MNG_SWITCH_PORT_INFO");     //网络交换机端口
            dic.Add("177", "MNG_DISK_NETINFO");     //DiskNetInfo (!)	硬盘磁盘和网速信息
            dic.Add("178", "SYS_PROC_INFO");        //D5000对应进程表
            // After 178 the keys go to 180, then 190 to 192, then 201. Codes 179, 181 to 189 and
            // 193 to 200 are not added. Any range-based iteration across this stretch should
            // expect those TryGetValue calls to return false.
            dic.Add("180", "DATA_SEND_CONF");       //数据发送子系统配置信息
            dic.Add("190", "APP_VARIABLE");     //应用变量
            dic.Add("191", "LOCAL_VARIABLE");       //环境变量
            dic.Add("192", "AOR_DEFINE");       //AOR区域定义
            // Codes 201 to 216 form one unbroken run of mapping-table names whose parts are joined
            // by an underscore. The dictionary treats each as an opaque string. It does not split
            // the name into the two object kinds it mentions, so a caller that needs the parts
            // must parse the string itself.
            dic.Add("201", "COMP_SUBCTRLAREA");     //计算用监控组定义
            dic.Add("202", "SUBCTRLAREA_SUBSTATION");       //监控组_厂站映射
            dic.Add("203", "SUBSTATION_MEASPOINT");     //厂站_测点映射
            dic.Add("204", "SUBSTATION_MEASANALOG");        //厂站_模数表映射
            dic.Add("205", "SUBSTATION_VOLLEVEL");      //厂站_电压等级映射
            dic.Add("206", "SUBSTATION_PTR");       //厂站_变压器绕组映射
            dic.Add("207", "SUBCTRLAREA_ACLINE");       //监控组_交流线路映射
            // VOLLEVEL_* names at 208 to 216 carry the same suffixes as the equipment names added
            // later at 407 to 421. For example, VOLLEVEL_BREAKER is 208 and BREAKER is 407, and
            // VOLLEVEL_COMPENSATOR_P is 214 and COMPENSATOR_P is 419. No arithmetic offset links
            // them, and code 210 is VOLLEVEL_GDISCONNECTOR while 409 is GROUNDDISCONNECTOR.
            // Pairing by suffix would therefore not match every entry.
            dic.Add("208", "VOLLEVEL_BREAKER");     //电压等级_开关
            dic.Add("209", "VOLLEVEL_DISCONNECTOR");        //电压等级_刀闸
            dic.Add("210", "VOLLEVEL_GDISCONNECTOR");       //电压等级_地刀
            dic.Add("211", "VOLLEVEL_BUSBARSECTION");       //电压等级_母线段
            dic.Add("212", "VOLLEVEL_GENERATINGUNIT");      //电压等级_发电机
            dic.Add("213", "VOLLEVEL_ENERGYCONSUMER");      //电压等级_负荷
            dic.Add("214", "VOLLEVEL_COMPENSATOR_P");       //电压等级_电容器并联电抗器
            dic.Add("215", "VOLLEVEL_COMPENSATOR_S");       //电压等级_电容器线路串联补偿
            dic.Add("216", "VOLLEVEL_SINGLETERM");      //电压等级_电容单端口
            // The 301 to 306 run holds the two-way mapping names: ODD at 302 and 304, EVEN at 303
            // and 305. Code 310 follows after a gap of 307 to 309. Each direction is a separate
            // entry with its own key, so a caller mapping both ways must look up both codes.
            dic.Add("301", "SECONDDEFINE");     //二次设备定义表
            dic.Add("302", "ONEODD");       //一次实体设备到二次设备映射表
            dic.Add("303", "ONEEVEN");      //二次设备到一次实体设备映射表
            dic.Add("304", "FIVEODD");      //细粒度一次实体设备到二次装置映射表
            dic.Add("305", "FIVEEVEN");     //二次装置到细粒度一次实体设备映射表
            dic.Add("306", "CURVE_CONFIG");     //多端电气量曲线配置表
            dic.Add("310", "TRISYNCTABLE");     //D5000与综稽主站的同步表
            // Codes 351 and 352 are the only entries in the 350s. After them the keys go to 370. A
            // lookup for any other code between 353 and 369 returns nothing.
            dic.Add("351", "JAVA_STARTUP_CFG");     //Java客户端映射表
            dic.Add("352", "JAVA_STARTUP_CLASSPATH");       //Java客户端扩展（子系统名和jar文件名）
            // The 370 to 383 run skips only 377. The names here start with several different
            // prefixes (GSM, SEC_MONITOR, NODEINFOMATION, D5000). As elsewhere in this table, the
            // key range and the name prefix do not coincide, so neither one can stand in for the
            // other when selecting a group.
            dic.Add("370", "GSMINFO");      //机组调峰电网安全稳定监视子系统实时告警信息表
            dic.Add("371", "GSMWARNINGLEVEL");      //机组调峰电网安全稳定监视子系统实时告警告警级别表
            dic.Add("372", "GSM_CURVE");        //机组调峰电网安全稳定监视子系统实时告警-历史越限信息对应画曲线的表
            dic.Add("373", "GSMDEVICE");        //机组调峰电网安全稳定监视子系统实时告警-设备对应的台账信息
            dic.Add("374", "GSMAREA");      //机组调峰电网安全稳定监视子系统实时告警-监视器所属地区的信息
            dic.Add("375", "SEC_MONITOR_WARN");     //省级节点三道安全监视告警
            dic.Add("376", "NODEINFOMATION");       //当前厂站历史展示所用到的厂站列表信息表
            dic.Add("378", "D5000SVRTOPOLOGY");     //D5000主机拓扑关系表
            // The D5000*TOPOLOGY names fill 378 to 383 without a gap. Each is its own string, so
            // finding all of them needs a value scan with, for example, EndsWith("TOPOLOGY") or
            // StartsWith("D5000"). The dictionary offers no reverse index from name to code, and
            // any such scan is linear in the number of entries.
            dic.Add("379", "D5000FWTOPOLOGY");      //D5000网关机拓扑关系表
            dic.Add("380", "D5000IDSTOPOLOGY");     //D5000IDS主机拓扑关系表
            dic.Add("381", "D5000FBIDTOPOLOGY");        //D5000前置主机拓扑关系表
            dic.Add("382", "D5000VEADTOPOLOGY");        //D5000可视化拓扑关系表
            dic.Add("383", "D5000AVTOPOLOGY");      //D5000应用部署关系表
            // Every code from 400 through 438 is present, with no gaps. A loop such as for (int i
            // = 400; i <= 438; i++) dic[i.ToString()] will read 39 names without throwing. This is
            // one of the few ranges in the table where the indexer can be used blindly.
            dic.Add("400", "BASEVALUE");        //三态值定义表
            dic.Add("401", "BASEVOLTAGE");      //电压值定义表
            dic.Add("402", "VOLTAGELEVEL");     //电压等级
            dic.Add("403", "COMPANY");      //公司定义表
            dic.Add("404", "SUBCONTROLAREA");       //监控组定义表
            dic.Add("405", "SUBSTATION");       //厂站定义表
            dic.Add("406", "BAY");      //间隔定义表
            dic.Add("407", "BREAKER");      //断路器表
            dic.Add("408", "DISCONNECTOR");     //隔离开关表
            dic.Add("409", "GROUNDDISCONNECTOR");       //接地刀闸表
            dic.Add("410", "BUSBARSECTION");        //母线段表
            dic.Add("411", "GENERATINGUNIT");       //机组定义表
            dic.Add("412", "ENERGYCONSUMER");       //负荷定义表
            dic.Add("413", "ACLINE");       //线路定义表
            dic.Add("414", "ACLINESEGMENT");        //线路分段定义表
            dic.Add("415", "ACLINEEND");        //线路端定义表
            dic.Add("416", "POWERTRANSFORMER");     //变压器定义表
            dic.Add("417", "TRANSFORMERWINDING");       //变压器绕组定义表
            dic.Add("418", "TAPTYPE");      //档定义表
            // COMPENSATOR_P and COMPENSATOR_S at 419 and 420 differ only in their last letter.
            // Because string keys and values are compared exactly, code that builds a name from a
            // prefix and a suffix must supply that final letter. Otherwise a value search such as
            // "COMPENSATOR_" + x returns nothing for any x other than "P" or "S".
            dic.Add("419", "COMPENSATOR_P");        //电容器定义表
            dic.Add("420", "COMPENSATOR_S");        //电抗器定义表
            dic.Add("421", "SINGLETERM");       //电容单端口
            dic.Add("422", "LOADTYPE");     //负荷类型定义
            dic.Add("423", "LOADAREA");     //负荷分区定义
            dic.Add("424", "DCSYSTEM");     //直流系统
            dic.Add("425", "RECTIFIERINVERTER");        //直流逆变器
            dic.Add("426", "DCLINESEGMENT");        //直流线路
            dic.Add("427", "DCLINEEND");        //直流线路端
            dic.Add("428", "DCGROUNDTERM");     //直流地线端口表
            dic.Add("429", "ISLAND");       //岛屿定义
            dic.Add("430", "TOPONODE");     //拓扑节点
            dic.Add("431", "MEASPOINT");        //测点定义表
            dic.Add("432", "MEASANALOG");       //模拟量定义表
            dic.Add("433", "CALCPOINT");        //计算点定义
            dic.Add("434", "RELAYSIG");     //保护信号定义表
            dic.Add("435", "SIGNAL");       //管理点表
            dic.Add("436", "MEASURE");      //量测表
            dic.Add("437", "SECINFO");      //二次设备表
            dic.Add("438", "SECCONSTITUTE");        //二次设备构成表
            // After 438 the keys skip to 450. The run 450 to 452 is short and is followed by
            // another jump to 600. Lookups for 439 to 449 and 453 to 599 all miss.
            dic.Add("450", "SVC_PARA_INFO");        //静止无功补偿装置定值区表
            dic.Add("451", "DCSMOOTHINGREACTOR");       //直流平波电抗器
            dic.Add("452", "DCFILTER");     //直流滤波装置
            // The 600s start a dense run. It breaks at 619, 621, 622 and 624 to 627, so 600 to 618
            // is contiguous, 620 and 623 stand alone, and 628 to 633 follows. Code that assumes
            // every number in 600 to 633 is a key will hit KeyNotFoundException at the first of
            // those gaps when it uses the indexer.
            dic.Add("600", "REPLACE_INFO");     //代换申请表
            dic.Add("601", "REPLACE_RESULT");       //代换结果表
            dic.Add("602", "BYPASS_RESULT");        //旁路替代结果表
            dic.Add("603", "MULTI_SOURCE_DATA_INFO");       //多源状态估计断面信息
            dic.Add("604", "MEASPULSE");        //脉冲量定义表
            dic.Add("605", "FORMULA_DEFINE");       //公式定义表
            dic.Add("606", "QUALITY_INFO");     //量测质量信息表
            dic.Add("607", "KWH_INFO");     //电度量值定义表
            dic.Add("608", "EXTRENUM_DEFINE");      //扩展枚举类型定义表
            dic.Add("609", "SPECIAL_CALCULATE_DEFINE");     //特殊计算量定义表
            dic.Add("610", "INTERVAL_INFO");        //调度限值信息
            dic.Add("611", "YC_ACCIDENT_DEFINE");       //越限事故信息
            dic.Add("612", "POWEROFF_DEV_INFO");        //停电设备信息
            dic.Add("613", "DEV_OVER_INFO");        //设备越限告警信息
            dic.Add("614", "YC_OVER_INFO");     //越限告警信息
            dic.Add("615", "TOKEN_DEFINE");     //挂牌定义
            dic.Add("616", "TOKEN_INFO");       //挂牌单信息
            dic.Add("617", "OP_INFO");      //操作票
            dic.Add("618", "BALANCE_RESULT");       //母线平衡度计算结果表
            dic.Add("620", "DEV_STATE_RESULT");     //设备状态计算结果表
            dic.Add("623", "MEASURE_CHECK");        //量测检验结果表
            dic.Add("628", "REAL_ALARM_REC");       //实时越限告警表
            dic.Add("629", "REAL_WARN_REC");        //实时预警表
            // Codes 630 to 633 carry identical trailing comments but four different stored names.
            // The names combine STA_ or DYN_ with DEV_BRK or BRK_DEV. Only the names are stored,
            // so these four entries are fully distinct, and a name search must spell out which of
            // the four combinations it wants.
            dic.Add("630", "STA_DEV_BRK");      //分区监视的静态重要负荷表！
            dic.Add("631", "STA_BRK_DEV");      //分区监视的静态重要负荷表！
            dic.Add("632", "DYN_DEV_BRK");      //分区监视的静态重要负荷表！
            dic.Add("633", "DYN_BRK_DEV");      //分区监视的静态重要负荷表！
            // The 640 to 646 run is contiguous. Code 646, GN_THERM_P_CURVE, has a longer relative
            // later at 3406 (GN_THERM_P_CURVE_KD). An exact value match for "GN_THERM_P_CURVE"
            // returns only 646, while StartsWith would return both.
            dic.Add("640", "TL_DEVICE_INFO");       //机组调峰登录设备信息
            dic.Add("641", "TL_DEVICE_STATIC_INFO_HOUR");       //机组调峰设备（线路、变压器）静态载流信息表
            dic.Add("642", "FAC_DESUFS_STATIC_INFO");       //机组调峰除硫设备静态除硫信息
            dic.Add("643", "GN_DESULF_INFO");       //机组调峰脱硫机组信息表
            dic.Add("644", "THERMO_GN_INFO");       //机组调峰火力发电机组信息表
            dic.Add("645", "AREA_DESUFS_STATIC_INFO");      //机组调峰除硫区域静态除硫信息
            dic.Add("646", "GN_THERM_P_CURVE");     //机组调峰火力机组出力基值曲线
            // The 650 to 657 run is contiguous. Codes 652 to 657 share the OP_ANA_ prefix, and
            // code 617 (OP_INFO) also starts with OP_. A filter on "OP_" therefore catches 617 and
            // 652 to 657, but a filter on "OP_ANA_" catches only the six entries here.
            dic.Add("650", "RESERVEMONIDEF");       //计量核事故预案表
            dic.Add("651", "RESERVE_OPERAND");      //后备监视量表
            dic.Add("652", "OP_ANA_TASK");      //操作票票库
            dic.Add("653", "OP_ANA_PARA");      //步骤参数表
            dic.Add("654", "OP_ANA_GATHER");        //操作票预演前系统状态记录
            dic.Add("655", "OP_ANA_ASSESS");        //操作票风险告警表
            dic.Add("656", "OP_ANA_ASSESS_PARA");       //步骤风险参数表
            dic.Add("657", "OP_ANA_GLOBAL");        //操作票安全察水系统开关量规则表
            // Codes 671 to 673 are followed by 678, then by 686 to 689. The ZDHRB_ names start
            // only at 686, so a prefix group and a key span are again not interchangeable.
            dic.Add("671", "OPER_TABLE");       //日电量预测数据表
            dic.Add("672", "OPER_TABLE_PARA");      //日用电分析模型曲线定义表
            dic.Add("673", "OPER_OVER");        //日电量预测结果表
            dic.Add("678", "OPER_AUTODAILY");       //日电量预测日预测曲线表
            dic.Add("686", "ZDHRB_DDDW");       //电度表底度表
            dic.Add("687", "ZDHRB_CZ");     //尖峰谷平电量计算值
            dic.Add("688", "ZDHRB_LLZD");       //流量置底数据表
            dic.Add("689", "ZDHRB_ZDXX");       //置底数值表
            // The 800 to 807 block is contiguous, and 810 stands alone after a gap. These are the
            // last three-digit keys below 900. The next keys, 910 to 912, 990, 991, 998 and 999,
            // are widely spaced, so any range scan here will miss more often than it hits.
            dic.Add("800", "LIMITSETS");        //限值集定义表
            dic.Add("801", "CONTROLDIGITAL");       //遥控点定义表
            dic.Add("802", "CONTROLSETPNT");        //遥调点定义表
            dic.Add("803", "CONTROLTAP");       //升降定义表
            dic.Add("804", "PLANDEFINE");       //计划定义表
            dic.Add("805", "PLANVALUE");        //计划点表
            dic.Add("806", "PLANFORMULA");      //计划公式表
            dic.Add("807", "INTERVAL_LIMIT_DEFINE");        //调度限值定义
            dic.Add("810", "SA_RESULTS");       //静动结果表
            // The keys between 900 and 999 are 910 to 912, 990, 991, 998 and 999, and several of
            // them are test tables. Like code 99, they are inserted unconditionally and are
            // indistinguishable from production entries at run time.
            dic.Add("910", "RELAY_DEV_INFO");       //装置信息表
            dic.Add("911", "RECORD_DEV_INFO");      //录波器信息表
            dic.Add("912", "DEV_COMM_PARA");        //装置通信参数表
            dic.Add("990", "SECINFOTEST");      //二次设备辨识测试表
            dic.Add("991", "SECCONSTITUTETEST");        //二次设备组成测试表
            dic.Add("998", "TEST2");        //性能测试表
            dic.Add("999", "TEST");     //性能测试表
            // Code 1001 is the first four-digit key. It is also the only key between 999 and 1200,
            // so lookups for 1000 and 1002 to 1199 all fail.
            dic.Add("1001", "SCADA_PLAN_SAMPLE");       //扩c表，用于结构化保存c>s表所有的c表
            // Every code from 1200 to 1229 is present, then 1230 is skipped and 1231 follows.
            // RECV_ANALOG (1202) and RECV_POINT (1203) are in the contiguous block, but RECV_DC is
            // at 1231, outside it. Selecting all RECV_ names by key range 1200 to 1229 would
            // therefore leave out 1231.
            dic.Add("1200", "LINK_CONF");       //链路配置表
            dic.Add("1201", "ST_CONF");     //厂站配置表
            dic.Add("1202", "RECV_ANALOG");     //接收模拟量定义表
            dic.Add("1203", "RECV_POINT");      //接收开关量定义表
            dic.Add("1204", "SEND_ANALOG");     //发送模拟量定义表
            dic.Add("1205", "SEND_POINT");      //发送开关量定义表
            dic.Add("1206", "SEND_DC");     //发送电度量定义表
            dic.Add("1207", "SEND_PD");     //发送小档距定义表
            dic.Add("1208", "SEND_SP");     //发送设点量定义表
            dic.Add("1209", "CDT_INFO");        //CDT系统初始化表
            dic.Add("1210", "SC1801_ID");       //调度转换表
            dic.Add("1211", "IEC101_INFO");     //IEC101系统初始化表
            dic.Add("1212", "U4F_INFO");        //U4F系统初始化表
            dic.Add("1213", "IEC104_INFO");     //1104系统初始化表
            dic.Add("1214", "DL476_INFO");      //476系统初始化表
            dic.Add("1215", "TASE2_INFO");      //TASE2系统初始化表
            dic.Add("1216", "DL476_GROUP_DEFINE");      //476系统下发定义表
            dic.Add("1217", "DL476_GROUP_SEND");        //476系统下发表
            dic.Add("1218", "MULTI_ANALOG");        //转供关系模拟量定义表
            dic.Add("1219", "MULTI_POINT");     //转供关系开关量定义表
            dic.Add("1220", "NODE_CONF");       //备用通信节点配置
            dic.Add("1221", "YX_ZF_INDEX_CONF");        //104遥信转发配置表
            dic.Add("1222", "YC_ZF_INDEX_CONF");        //104遥测转发配置表
            dic.Add("1223", "CARD_CONF");       //硬件模件配置表
            dic.Add("1224", "ANALOG_BORDER_INFO");      //模拟量边界定义
            dic.Add("1225", "POINT_BORDER_INFO");       //状态量边界定义
            dic.Add("1226", "LINK_CHANNEL_CONF");       //链路通道配置
            dic.Add("1227", "NEW_NODE_CONF");       //安徽新节点配置表
            dic.Add("1228", "COM_PARA_CONF");       //通信口硬件参数
            dic.Add("1229", "STATION_SRC");     //安徽节点主备来源
            dic.Add("1231", "RECV_DC");     //接收电度量定义表
            // Single keys 1261 and 1289 are followed by the contiguous 1296 to 1299. Codes 1296 to
            // 1298 have trailing comments worded like those of 3807 to 3809, but the stored names
            // differ, for example PLANT_UNIT_INFO here against PLANTS_UNIT_INFO there. The two
            // groups do not collide in the dictionary.
            dic.Add("1261", "ALARM_LINK_CONF");     //连网监视四种连网方式定义表
            dic.Add("1289", "SYNC_TIME");       //节点间时钟偏移信息表
            dic.Add("1296", "PLANT_UNIT_INFO");     //机组能耗
            dic.Add("1297", "CLEANSO2_RES");        //脱硫工况地方政府要求
            dic.Add("1298", "CLEANSO2_CALC");       //脱硫工况计算结果
            dic.Add("1299", "HUAZHONG_TEMP");       //临时表
            // The *_AGC names run from 1300 to 1328 with only 1309 absent. All of them end in the
            // suffix _AGC, so EndsWith("_AGC") selects exactly these 28 entries among them. Other
            // AGC-related names elsewhere, such as AGC_1MIN_STAT at 1500 or CEPRI_AGC_* at 3501,
            // do not end in _AGC and would not be selected.
            dic.Add("1300", "OPA_AGC");     //华东区半闭环AGC的操作表
            dic.Add("1301", "PLANT_AGC");       //电厂信息表
            dic.Add("1302", "PLC_AGC");     //电厂控制组信息表
            dic.Add("1303", "UNIT_AGC");        //AGC系统机组定义（标准）
            dic.Add("1304", "UTIL_AGC");        //AGC系统实用化机组定义（实用化）
            dic.Add("1305", "TIE_AGC");     //华东AGC联络线配置信息表
            dic.Add("1306", "TYLN_AGC");        //华东AGC通用联络线配置信息表
            dic.Add("1307", "FHZRT_AGC");       //华东AGC复合支路配置信息表
            dic.Add("1308", "FHZIF_AGC");       //华东AGC复合支路接口关系表
            dic.Add("1310", "OPAEXP_AGC");      //AGC扩大操作控制表
            dic.Add("1311", "ALMTYP_AGC");      //AGC报警类型定义表
            dic.Add("1312", "ZOAN_AGC");        //华东AGC自动控制分区信息表
            dic.Add("1313", "ZTAN_AGC");        //华东AGC交易考核分区信息表
            dic.Add("1314", "ALARM_AGC");       //华东AGC报警表
            dic.Add("1315", "AGCOP_AGC");       //华东AGC系统历史操作表
            dic.Add("1316", "RTM10_AGC");       //实时市场十分钟时段配置信息表
            dic.Add("1317", "GROUP_AGC");       //华东AGC机组调频的实时方式表
            dic.Add("1318", "SCHEME_AGC");      //华东AGC机组调频的方案表
            dic.Add("1319", "TIMEVT_AGC");      //华东AGC每日不同时段配置信息表
            dic.Add("1320", "YXMON_AGC");       //华东网调AGC机组点监视列表
            dic.Add("1321", "CURVC_AGC");       //华东网调AGC机组操作曲线
            dic.Add("1322", "CONTROL_GROUP_AGC");       //华东AGC控制组映射表
            dic.Add("1323", "VERIFY_RESULT_AGC");       //华东AGC校核结果表
            dic.Add("1324", "GTY_AGC");     //华东AGC响应特性表
            dic.Add("1325", "ONLINE_ALARM_AGC");        //华东AGC实时越限表
            dic.Add("1326", "DCS_AGC");     //华东AGC与DCS交换数据表
            dic.Add("1327", "DCSRESULT_AGC");       //华东AGC与DCS交换结果数据表
            dic.Add("1328", "RTEST_SEC_AGC");       //华东AGC响应测试数据
            // Codes 1500 to 1506 and 1510 to 1513 hold period statistics, and 1507 to 1509 are
            // skipped. The period is encoded only inside each name string, such as _1MIN_, _1HOUR_
            // or _1YEAR_. The dictionary provides no structured field for it.
            dic.Add("1500", "AGC_1MIN_STAT");       //华东AGC系统工作统计分钟表
            dic.Add("1501", "AGC_NERCP_STAT");      //华东AGC系统考核统计分表
            dic.Add("1502", "AGC_30MIN_STAT");      //华东AGC系统工作统计30分钟表
            dic.Add("1503", "AGC_1HOUR_STAT");      //华东AGC系统工作统计小时表
            dic.Add("1504", "AGC_1DAY_STAT");       //华东AGC系统工作统计天表
            dic.Add("1505", "AGC_1MON_STAT");       //华东AGC系统工作统计月表
            dic.Add("1506", "AGC_1YEAR_STAT");      //华东AGC系统工作统计年表
            dic.Add("1510", "PLC_1HOUR_STAT");      //电厂小时表
            dic.Add("1511", "PLC_1DAY_STAT");       //电厂日表
            dic.Add("1512", "PLC_1MON_STAT");       //电厂月表
            dic.Add("1513", "PLC_1YEAR_STAT");      //电厂年表
            // Every code from 1800 to 1832 is present except 1815. A loop over that range using
            // the indexer therefore throws at 1815. Using TryGetValue lets such a loop skip the
            // single gap and continue to the following key.
            dic.Add("1800", "YX_BW");       //遥信变位表
            dic.Add("1801", "YC_OVER");     //越限信息表
            dic.Add("1802", "YX_SOE");      //遥信SOE表
            dic.Add("1803", "SEC_OVER");        //二次监视越限信息表
            dic.Add("1804", "OP_YX");       //遥信逻辑操作表（开关逻辑操作该表）
            dic.Add("1805", "OP_YC");       //遥测逻辑操作表
            dic.Add("1806", "OP_CTRL");     //遥控逻辑操作表
            dic.Add("1807", "OP_TOKEN");        //挂牌逻辑操作表（三类表）
            dic.Add("1808", "ACCIDENT_INFO");       //异常定义表
            dic.Add("1809", "OP_DEV");      //遥信设备操作表（开关逻辑操作该表）
            dic.Add("1810", "SCA_OTHER_WARN");      //其他告警表（计划调度温馨小提示等）
            dic.Add("1811", "PROC_WARN_INFO");      //进程告警表(进程离线)
            dic.Add("1812", "CHANNEL_GK");      //可用率监视子系统前置机告警表
            dic.Add("1813", "PLAN_EVENT_WARN");         //计划/事件告警表
            dic.Add("1814", "DEV_STATE_WARN");      //发电机/线路状态变化告警表
            dic.Add("1816", "RL_YX_WARN");      //遥信类型告警表
            dic.Add("1817", "AGC_RESERVE");     //AGC机组备用计算结果
            dic.Add("1818", "AGC_OP");      //AGC操作表
            dic.Add("1819", "AGC_UNIT_WARN");       //AGC机组告警表
            dic.Add("1820", "AGC_MEAS");        //AGC测点告警表
            dic.Add("1821", "AGC_OPA_WARN");        //AGC操作告警表
            dic.Add("1822", "AGC_EVENT");       //AGC事件表
            dic.Add("1823", "AGC_UTIL_WARN");       //AGC实用化告警表
            dic.Add("1824", "AGC_RUN");     //AGC机组出力调整表
            dic.Add("1825", "AGC_STAT");        //AGC流程时间统计表
            dic.Add("1826", "AGC_PLC_WARN");        //AGC电厂告警表
            dic.Add("1827", "AGC_TYLN_WARN");       //AGC通用联络线越线告警表
            dic.Add("1828", "AGC_TIE_WARN");        //AGC联络线越线告警表
            dic.Add("1829", "DATABASE_RESOURCE_INFO");      //数据库资源状态监视表
            dic.Add("1830", "AGC_PLC_CMD");     //华东AGC电厂指令畅通表
            dic.Add("1831", "I_ALARM_WARN");        //III道预警监视表
            dic.Add("1832", "SUBSTATION_UPLOAD_INFO");      //厂站上送率
            // The 1900s keys are sparse: 1900, 1901, 1904, 1909 and 1910. The 1921 to 1934 run
            // after them is fully contiguous.
            dic.Add("1900", "NET_GK");      //网络通道状态监视
            dic.Add("1901", "MACHINE_RESOURCE_INFO");       //DM服务
            dic.Add("1904", "APP_GK");      //分区监视进程告警
            dic.Add("1909", "MODEL_OP");        //模型操作
            dic.Add("1910", "GRAPH_SAVE_WARN");     //图形保存告警表
            // The WAMS_*_ALARM names fill 1921 to 1934. The matching WAMS_*_PARA names live in the
            // 8100s, for example WAMS_DISTURB_ALARM at 1928 against WAMS_DISTURB_PARA at 8106, and
            // WAMS_DCSHUT_ALARM at 1927 against WAMS_DCSHUT_PARA at 8108. There is no fixed offset
            // between the two groups, so each counterpart must be found by name or by its own key.
            dic.Add("1921", "WAMS_VIO_ALARM");      //幅值越限告警表
            dic.Add("1922", "WAMS_OSC_ALARM");      //低频振荡告警表
            dic.Add("1923", "WAMS_SHORT_ALARM");        //故障告警表
            dic.Add("1924", "WAMS_PHASEVIO_ALARM");     //相量越限告警表
            dic.Add("1925", "WAMS_GENSTATE_ALARM");     //发电机状态告警表
            dic.Add("1926", "WAMS_OPENPHASE_ALARM");        //失步故障告警表
            dic.Add("1927", "WAMS_DCSHUT_ALARM");       //直流闭锁故障告警表
            dic.Add("1928", "WAMS_DISTURB_ALARM");      //扰动事件告警表
            dic.Add("1929", "WAMS_DCMODU_ALARM");       //直流调制越限告警表
            dic.Add("1930", "WAMS_ASYN_ALARM");     //两同步机联游现象告警表
            dic.Add("1931", "WAMS_SEPA_ALARM");     //系统解列告警表
            dic.Add("1932", "WAMS_TRANSFER_ALARM");     //联络线功率动态传输越限告警表
            dic.Add("1933", "WAMS_GENLINEDOWN_ALARM");      //发电机联络线大量掉闸越限告警表
            dic.Add("1934", "WAMS_REFANGLE_ALARM");     //两机同步故障告警表
            // Codes 1970 and 1980 to 1985 follow, with 1984 skipped. The keys then jump to 2001,
            // the start of a long contiguous block.
            dic.Add("1970", "SCMS_SC_IED_EVENT_WARN");      //智能变电站事件报文告警表
            dic.Add("1980", "SCADA_OPERATION_MODE_INFO");       //方式定义表（基本信息）
            dic.Add("1981", "PAS_OPERATION_MODE_INFO");     //方式定义表（目前方式）
            dic.Add("1982", "CASE_MODEL_INFO");     //方式定义表（DT方式）！
            dic.Add("1983", "RESERVE_MON");     //备用监视结果表
            dic.Add("1985", "CASE_GRAPH_INFO");     //方式图形
            // Every code from 2001 through 2067 is present. This range can be read with the
            // indexer in a simple loop. The names in it start with several prefixes (SE, PAS,
            // SERATE_), so the range does not map to a single prefix.
            dic.Add("2001", "SEIT");        //拓扑分析与拓扑着色
            dic.Add("2002", "SERVND");      //电压稳定分析-主节点
            dic.Add("2003", "SEBD");        //母线负荷
            dic.Add("2004", "SEBD1");       //母线负荷
            dic.Add("2005", "SESUS");       //支路-潮流表
            dic.Add("2006", "SESUS1");      //支路-支路量测表
            dic.Add("2007", "SEDBGLOB1");       //数据库-状态估计总表
            dic.Add("2008", "SEBADANALOG");     //坏数据辨识−模拟量坏数据表
            dic.Add("2009", "SEBADPOINT");      //坏数据辨识−状态量坏数据表
            dic.Add("2010", "SETPERR");     //状态估计错误信息表
            dic.Add("2011", "SETPSUS");     //状态估计收敛情况统计表
            dic.Add("2012", "SEUNCHECK");       //状态估计−不确定度检验表
            dic.Add("2013", "SELNCHECK");       //状态估计-潮流有效性检验表
            dic.Add("2014", "SELDCHECK");       //状态估计-偏差检验表
            dic.Add("2015", "SEUNMEAS");        //状态估计−不确定量测表
            dic.Add("2016", "SELNMEAS");        //状态估计-潮流越限量测表
            dic.Add("2017", "SELDMEAS");        //状态估计-偏差越限量测表
            dic.Add("2018", "SEBUSMEAS");       //状态估计-母线不平衡量测表
            dic.Add("2019", "SEXFMEAS");        //状态估计-变压器铁心异常量测表
            // From here several trailing comments begin with runs of spaces or tabs. They are
            // comments only and have no effect on the stored strings. Each value is exactly the
            // literal in the Add call, with no surrounding whitespace.
            dic.Add("2020", "SEPMUMEAS");       //             相量量测表
            dic.Add("2021", "SEMDNV");      //             新息漂移量测表
            dic.Add("2022", "SEMATRXGLOB");     //     矩阵分解总表
            dic.Add("2023", "SERCRD");      //     发现量测赋余表
            dic.Add("2024", "PASMESSAGE");      //     调度员潮流结果表
            dic.Add("2025", "PASBSVIO");        //     母线电压违限表
            dic.Add("2026", "PASXFVIO");        //     变压器负载率越限表
            dic.Add("2027", "PASLNVIO");        //     线路负载率越限表
            dic.Add("2028", "PASUNVIO");        //     发电机越限表
            dic.Add("2029", "PASLDVIO");        //     负载点越限表
            dic.Add("2030", "PASUNBLST");       //     未接地变支路
            dic.Add("2031", "PASUNBLBS");       //     未接地变母线
            dic.Add("2032", "PASST");       //     支路表	（加了“网损占比”数据项）
            dic.Add("2033", "PASBS");       //	母线表
            dic.Add("2034", "PASISLAND");       //	系统岛信息表
            dic.Add("2035", "PASBSL");      //	母线线路关联表
            dic.Add("2036", "PASMONGRP");       //	越限组合
            dic.Add("2037", "PASVLIM");     //	总体指标与方式匹配表
            dic.Add("2038", "PASDV");       //当前方式偏差信息！
            dic.Add("2039", "PASLN");       //	输电线路
            dic.Add("2040", "PASLN2");      //	输电线路潮流引用
            dic.Add("2041", "PASBUS");      //	母线
            dic.Add("2042", "PASUN");       //	发电机组
            dic.Add("2043", "PASLD");       //	发电机或变电化等机关联两节点
            dic.Add("2044", "PASXFMR");     //	变压器
            dic.Add("2045", "PASXF");       //	双绕组变压器
            dic.Add("2046", "PASCP");       //	电容器、电抗器
            dic.Add("2047", "PASDCCNV");        //	直流换流器
            // The SERATE_ names occupy 2048 to 2051 and then 2054, with SEMEASBASE and SETOPOERROR
            // placed between them at 2052 and 2053. A prefix filter on "SERATE_" returns five
            // codes that are not consecutive.
            dic.Add("2048", "SERATE_YEAR");     //数据库年度指标
            dic.Add("2049", "SERATE_MONTH");        //	月度指标
            dic.Add("2050", "SERATE_DAY");      //	日指标
            dic.Add("2051", "SERATE_HOUR");     //	时指标
            dic.Add("2052", "SEMEASBASE");      //	（坏数据辨识）量测量信息表
            dic.Add("2053", "SETOPOERROR");     //	（拓扑错误分析）统计信息表
            dic.Add("2054", "SERATE_PERIOD");       //	区间指标
            dic.Add("2055", "PASKV");       //	线路输送关系信息表
            dic.Add("2056", "PASCB");       //	开关信息表
            dic.Add("2057", "PASTAPTY");        //	潮流OtherInfo之07数据类型表
            dic.Add("2058", "PASDCLN");     //	潮流OtherInfo之08数据类型表
            dic.Add("2059", "PASSERVERINFO");       //	潮流服务器信息表
            dic.Add("2060", "SEDV");        //     （状态估计）不良数据压制表！
            dic.Add("2061", "PASGLOBAL");       //	安全分析配置信息表
            dic.Add("2062", "PASVIODEV");       //	越限设备累计表
            dic.Add("2063", "PASSTRATEGY");     //	控制对策信息表
            dic.Add("2064", "PAS_ALLMEASURE");      //	实时数据集成断面表
            dic.Add("2065", "PAS_PRECHECK");        //	（数据校验）外网静态数据检查错误统计结果
            dic.Add("2066", "PAS_FRECHECK");        //		数据校验>FieldReport之03数据单元
            dic.Add("2067", "PAS_BALANCE");     //	断面平衡分析信息
            // Codes 2068 to 2070 are skipped, then every code from 2071 through 2100 is present.
            // The PWR prefix covers only part of this block, since PAS_ names take over from 2089
            // to 2100.
            dic.Add("2071", "PWRGLOBAL");       //		静态安全分析物理节点全局信息
            dic.Add("2072", "PWRSLACKND_PAS");      //	发电机表
            dic.Add("2073", "PWRITER");     //		静态安全分析输出潮流迭代过程信息
            dic.Add("2074", "PWR_OVERLOAD");        //	设备过负荷信息
            dic.Add("2075", "PWR_BASVIO");      //		母线电压越限信息
            dic.Add("2076", "PWR_BREAKLN");     //	支路潮流信息
            dic.Add("2077", "PWR_ROLL");        //	网络方案平衡结果
            dic.Add("2078", "PWR_ROLLELE");     //		网络方案平衡结果元件类信息
            dic.Add("2079", "PWR_STDIFF");      //		支路潮流的计划偏差信息
            dic.Add("2080", "PWR_PWRDIFF");     //	母线功率的计划偏差信息
            dic.Add("2081", "PWR_DANGER");      //	安全分析层险情信息
            dic.Add("2082", "PWR_DIFF");        //	安全分析调度计划偏差信息表
            dic.Add("2083", "PWRISLANDINFO");       //	静态安全分析系统岛信息表
            dic.Add("2084", "PWRCON_DAY");      //	日联络计划
            dic.Add("2085", "PWRCON_MONTH");        //月联络计划
            dic.Add("2086", "PWRCON_YEAR");     //	年联络计划
            dic.Add("2087", "PWRCON_PERIOD");       //	时间段信息
            dic.Add("2088", "PWR_DIFF_LIST");       //	切换断面Case的安全约束信息表
            dic.Add("2089", "PAS_CASEMANAGE");      //	静态安全分析浏览器数据
            dic.Add("2090", "PAS_DEVICE");      //	安全分析运行方案中设备的等级信息表
            dic.Add("2091", "PAS_CONDITION");       //总体约束定义
            dic.Add("2092", "PAS_SECTION");     //	断面定义
            dic.Add("2093", "PAS_WDLIMIT");     //	备用、方式限制约束设置
            dic.Add("2094", "PAS_GSL");     //	繁忙度告警库A表
            dic.Add("2095", "PAS_WKSTRATEGY");      //	告警异常库
            dic.Add("2096", "PAS_WKACTION");        //	方案列表
            dic.Add("2097", "PAS_WKACTION_DEV");        //		设备方案列表
            dic.Add("2098", "PAS_WKMONITOR");       //	告警定制列表
            dic.Add("2099", "PAS_ALARM");       //		服务推送告警消息
            dic.Add("2100", "PAS_MENUDEFINE");      //	告警方案菜单设置
            // The block from 2101 to 2111 is contiguous. It is followed by 2120 to 2122, then 2150
            // and 2151, then 2153 to 2164, with 2152 skipped. Small gaps like the one at 2152 are
            // easy to overlook when iterating with the indexer.
            dic.Add("2101", "JOURNAL_FILE");        //先存储动态过程数据再分析
            dic.Add("2102", "SCEN_INFO");       //动态分析场景信息
            dic.Add("2103", "SCEN_FILE_INFO");      //动态分析场景文件
            dic.Add("2104", "PDR_SYS_PARA");        //暂态稳定分析参数信息
            dic.Add("2105", "CONTEXT_TIME");        //动态分析计算结果导出时间断面
            dic.Add("2106", "EVT_TRIG_DEF");        //触发事件设置信息
            dic.Add("2107", "TRIG_POINT");      //触发事件的作用变量
            dic.Add("2108", "TRIG_ANALOG");     //作用变量类型（遥测）
            dic.Add("2109", "TRGROUP");     //轨迹分组信息
            dic.Add("2110", "ANA_GROUP");       //分析组信息
            dic.Add("2111", "ANA_ITEM");        //分析项信息
            dic.Add("2120", "ASSESS_YEAR");     //年安全运行评估智能告警判据
            dic.Add("2121", "ASSESS_MONTH");        //月安全运行评估智能告警判据
            dic.Add("2122", "ASSESS_DAY");      //日安全运行评估智能告警判据
            dic.Add("2150", "SECURITY_WARN");       //安全自动控制实时监视告警
            dic.Add("2151", "ATC_WARN");        //节点ATC越限告警
            dic.Add("2153", "PAS_DISPLAYVALUE");        //网上电视数据
            dic.Add("2154", "PAS_WKFAULT");     //安全分析故障信息
            dic.Add("2155", "PASSCCGLOBAL");        //		静态稳定潮流基本信息表
            dic.Add("2156", "PASSCCBS");        //		静态安全稳定分析潮流信息表
            dic.Add("2157", "PASSCCUN");        //		静态安全稳定分析潮流信息表
            dic.Add("2158", "PASSCCLD");        //		静态安全稳定分析潮流信息表
            dic.Add("2159", "PASSCCLN");        //		静态安全分析潮流信息
            dic.Add("2160", "PASSCCDEFINE");        //		静态安全分析潮流信息
            dic.Add("2161", "PASSCCOMMT");      //     异常过程信息表
            dic.Add("2162", "PASSCCFAULT");     //     故障定义信息表
            dic.Add("2163", "PASSCCCB");        //     故障切除设备信息表
            dic.Add("2164", "PASSCCVIOL");      //     安全分析稳定预失控模式中间结果表
            // Every code from 2201 through 2236 is present. Here CA_ names mix with CANLIST,
            // CANRESULT, CTGLIST, CTGRESULT and SV* names. A filter on "CA_" therefore covers only
            // part of the range, and a filter on "CA" also matches CAGLOBAL, CANLIST and
            // CANRESULT.
            dic.Add("2201", "CAGLOBAL");        //	预想事故分析的全局配置信息
            dic.Add("2202", "CTGRESULT");       //	预想故障分析的潮流结果统计信息
            dic.Add("2203", "CANLIST");     //	预想故障中预设置设备列表
            dic.Add("2204", "CAAUTOACTLIST");       //	预想故障自动控制措施列表
            dic.Add("2205", "CANRESULT");       //	预想故障后各故障列表
            dic.Add("2206", "CTGLIST");     //	预想故障中各故障列表
            dic.Add("2207", "CA_CTGGRP");       //	预想故障表
            dic.Add("2208", "CA_CTGP");     //	预想故障表
            dic.Add("2209", "CA_CTG");      //		预想事故分析的故障集信息表
            dic.Add("2210", "CA_OUTCOM");       //		预想事故分析的各故障列表
            dic.Add("2211", "CA_CONELE");       //	预想故障中设备连接定义信息
            dic.Add("2212", "CA_CONCTG");       //	预想故障中设备连接定义信息
            dic.Add("2213", "CA_ELECTG");       //		预想事故分析的故障集关联信息
            dic.Add("2214", "CA_CAN");      //	预想事故分析的各故障列表
            dic.Add("2215", "CA_CANDISCON");        //		预想事故分析的各故障关联设备列表
            dic.Add("2216", "CA_CTGDISCON");        //		预想事故分析的各故障关联设备列表
            dic.Add("2217", "CA_DWK");      //		完成的控制措施定义信息表
            dic.Add("2218", "CA_DWK_STRATEGY");     //		控制措施策略表
            dic.Add("2219", "CA_DWK_UNITCOND");     //控制措施对机组无功调节的约束列表
            dic.Add("2220", "CA_DWK_UNITACT");      //	控制措施对机组无功的调整动作
            dic.Add("2221", "CA_DWK_FORMULA");      //	约束定义对应的支路功率计算公式
            dic.Add("2222", "CA_DWK_FORMELEM");     //	控制措施支路功率电力传输计算因子表
            dic.Add("2223", "SVGLOBAL");        //		静态电压稳定配置参数
            dic.Add("2224", "SV_CANLIST");      //		静态电压稳定中无功设备分析结果
            dic.Add("2225", "SV_BASEVIOLIST");      //	静态电压稳定中节点电压分析结果
            dic.Add("2226", "CA_AUTOEQUIPMENT");        //	安全稳定控制策略表
            dic.Add("2227", "CA_AUTOCONDITION1");       //安全稳定控制装置采集的哪些信号
            dic.Add("2228", "CA_AUTOCONDITION2");       //安全稳定控制装置采集的哪些信号
            dic.Add("2229", "CA_AUTOSTRATEGY");     //	安全稳定控制策略编码表（表项是控制效果）
            dic.Add("2230", "CA_AUTOACTION");       //	安全稳定控制表
            dic.Add("2231", "CA_FORMULA");      //	安全稳定控制基本公式
            dic.Add("2232", "CA_FORMULAELEM");      //		安全稳定控制基本公式因子
            dic.Add("2233", "CA_PERIOD");       //	安全稳定控制表
            dic.Add("2234", "CA_DATERATE");     //	越限天负载率信息表
            dic.Add("2235", "CA_MOTHRATE");     //	越限月负载率信息表
            dic.Add("2236", "CA_YEARRATE");     //	越限年负载率信息表
            // After 2236 the keys go to 2244 to 2247, then to the contiguous 2251 to 2262, then to
            // 2271 to 2274. Codes 2237 to 2243, 2248 to 2250 and 2263 to 2270 are not added.
            dic.Add("2244", "SV_CASEMANAGER");      //	静态电压稳定分析浏览器表
            dic.Add("2245", "SV_NODE_CONFIG");      //	静态电压稳定计算中节点相关配置信息表
            dic.Add("2246", "SV_RUNDATE");      //	静态电压稳定分析运行时间表
            dic.Add("2247", "SCS_BASVIO");      //	静态安全稳定节点电压稳定性指标表
            dic.Add("2251", "SENS_GLOBAL");        //	灵敏度分析的全局配置信息
            dic.Add("2252", "SENS_BRCHANDGRPUN");       //	灵敏度分析的支路和母线的重载
            dic.Add("2253", "SENS_BRCHANDGRPLD");       //	灵敏度分析的支路和母线的重载
            dic.Add("2254", "SENS_WLOSSP");     //	灵敏度分析的支路和母线的重载
            dic.Add("2255", "SENS_BUSV");       //	灵敏度分析的支路和母线的重载
            dic.Add("2256", "SENS_BRCHQQ");     //	支路无功-无功灵敏度
            dic.Add("2257", "SENS_WLOSSQ");     //	灵敏度分析的支路和母线的重载
            dic.Add("2258", "SENS_UNGROUP");        //		机组分组定义
            dic.Add("2259", "SENS_UNGROUPDEF");     //		机组分组定义
            dic.Add("2260", "SENS_UNGROUPUN");      //		机组分组定义
            dic.Add("2261", "SENS_UNCONF");     //	机组分组定义
            dic.Add("2262", "SENS_LDCONF");     //	机组分组定义
            dic.Add("2271", "OPF_GLOBAL");      //		最有潮流计算的断面配置数据信息
            dic.Add("2272", "OPF_ISLAND");      //		最有潮流计算的分岛信息
            dic.Add("2273", "OPF_UNINC");       //		机组最有潮流增量运行数据
            dic.Add("2274", "OPF_OVERLOADPWR");       //	机组过载功率
            // Every code from 2301 through 2341 is present, and 2350 follows after a gap. Some
            // names contain digits, for example DAYFOR96 and DAYFOR288. These digits are part of
            // the literal name and are not parsed by this class.
            dic.Add("2301", "ULTRAFORVALUE");       //		超短期预测历史参照量历史数据
            dic.Add("2302", "ULTRAFOR");        //		超短期预测数据
            dic.Add("2303", "ONLINEDAYFOR");        //		超短期预测结果
            dic.Add("2304", "ONLINEDAYFORVALUE");       //		超短期预测结果
            dic.Add("2305", "DAYFORVALUE");     //		日预测和同类日历史数据
            dic.Add("2306", "SIMILITUDEDAY");       //	相似日选择结果
            dic.Add("2307", "DAYFOR96");        //		预测生成结果
            dic.Add("2308", "DAYFOR288");       //		预测调整结果
            dic.Add("2309", "WEEKFORVALUE");        //		周预测历史数据
            dic.Add("2310", "WEEKFOR96");       //		周预测生成结果
            dic.Add("2311", "WEEKFOR288");      //		周预测调整结果
            dic.Add("2312", "WEEKSERIESFOR96");     //		周预测生成每一步结果表
            dic.Add("2313", "WEEKSERIESFOR288");        //		周预测调整每一步结果表
            dic.Add("2314", "HOLFORVALUE");     //		节假日历史数据
            dic.Add("2315", "HOLFOR96");        //		节假日生成结果（5分钟点）
            dic.Add("2316", "HOLFOR288");       //		节假日调整结果（5分钟点）
            dic.Add("2317", "QUERYFOR96");      //		查询表（5分钟点）
            dic.Add("2318", "QUERYFOR288");     //		查询表（5分钟点）
            dic.Add("2319", "QUERYFORVALUE");       //		查询表（原值）
            dic.Add("2320", "ULTRAERR288");     //		误差结果（5分钟点）
            dic.Add("2321", "ULTRAERRVALUE");       //		超短期预测误差统计结果
            dic.Add("2322", "DAYERRVALUE");     //		日预测误差统计结果
            dic.Add("2323", "DAYERR96");        //		日预测误差结果（15分钟点）
            dic.Add("2324", "DAYERR288");       //		日预测误差结果（5分钟点）
            dic.Add("2325", "RANDOMDAY");       //		指定随机日关系
            dic.Add("2326", "RANDOMQUERYFOR");      //		指定随机日查询结果
            dic.Add("2327", "SHORTMONTHRATE");      //		月预测结果
            dic.Add("2328", "ULTRAMONTHRATE");      //		月预测误差结果
            dic.Add("2329", "SPCDATA");     //		特殊负荷历史数据
            dic.Add("2330", "SPCDESC");     //		特殊负荷描述
            dic.Add("2331", "WEAHIS");      //		天气历史数据
            dic.Add("2332", "HOLIDAY");     //		假日描述表
            dic.Add("2333", "CONTROLINFO");     //限电实际曲线表（专题预测）
            dic.Add("2334", "SUBAREA");     //分区定义表(年月周表用于LDFROF—日预测计算)
            dic.Add("2335", "SPDAY");       //特殊日定义表
            dic.Add("2336", "LOADFORERRINFO");      //母线误差分析
            dic.Add("2337", "LOADCHECKDATA");       //负荷校核结果 对应前端界面
            dic.Add("2338", "LOADCHECKVALUE");      //负荷校核结果
            dic.Add("2339", "LOADSETINFO");     //母线校核排序设置
            dic.Add("2340", "LOADBADCHECKVALUE");       //负荷无效结果
            dic.Add("2341", "LOADPROGRESSINFO");        //负荷校核进度表
            dic.Add("2350", "BUSLOADPROGRESS");     //预测系统进度表(对应前端统一编辑界面)
            // The EQ_ names at 2451 to 2460 reuse equipment names added earlier with the EQ_
            // prefix in front. For example, EQ_ENERGYCONSUMER is 2456 against ENERGYCONSUMER at
            // 412, and EQ_COMPENSATOR_P is 2460 against COMPENSATOR_P at 419. A search using
            // Contains("ENERGYCONSUMER") returns 412, 213 and 2456 together, so an exact match is
            // needed to get one table.
            dic.Add("2451", "EQ_GLOBAL");       //连锁跳闸事件分析配置
            dic.Add("2452", "EQ_STUDY_AREA");       //连锁跳闸事件事件分析范围
            dic.Add("2453", "EQ_SUBCONTROLAREA_TYPE");      //连锁跳闸事件范围类型
            dic.Add("2454", "EQ_SUBSTATION_TYPE");      //连锁跳闸事件范围类型
            dic.Add("2455", "EQ_VOLTAGELEVEL_TYPE");        //连锁跳闸事件范围类型
            dic.Add("2456", "EQ_ENERGYCONSUMER");       //连锁跳闸事件负荷记录表
            dic.Add("2457", "EQ_GENERATINGUNIT");       //连锁跳闸事件机组记录表
            dic.Add("2458", "EQ_ACLINESEGMENT");        //连锁跳闸事件线路记录表
            dic.Add("2459", "EQ_POWERTRANSFORMER");     //连锁跳闸事件变压器记录表
            dic.Add("2460", "EQ_COMPENSATOR_P");        //连锁跳闸事件并联无功补偿装置记录表
            // Codes 2501 to 2503 and 2541 to 2546 are two short contiguous runs separated by a
            // wide gap.
            dic.Add("2501", "ATCGLOBAL");       //可用输电能力计算系统断面信息表
            dic.Add("2502", "SNAPSHOT");        //ATC计算输出的是每个时段的影响该时段的约束条件
            dic.Add("2503", "ATCAAA");      //ATC计算结果表
            dic.Add("2541", "OMDA_YXBW");       //遥信变位数据表
            dic.Add("2542", "OMDA_YCYX");       //帧到计数提供的谣信数据表	（OMDA_YXBW数据表中节点的有功无功值）
            dic.Add("2543", "OMDA_MDEV");       //观测评估系统设备记录表
            dic.Add("2544", "OMDA_DATAQ");      //数据质量统计表
            dic.Add("2545", "OMDA_DEV_STATUS");     //设备状态表
            dic.Add("2546", "OMDA_TRANS_ALARM");        //通信通道信息表
            // Every code from 2800 through 2830 is present. After that, 2831 is skipped, 2832 to
            // 2838 follow, 2839 is skipped, and 2840 and 2841 follow. Most names in this stretch
            // start with D, but that single letter is also the first letter of unrelated names
            // elsewhere, such as DCFILTER at 452, so it cannot serve as a group filter.
            dic.Add("2800", "DGLOBAL");     //		调度员潮流的基本信息表
            dic.Add("2801", "DM2D");        //		调度员潮流模式KoverD参数表
            dic.Add("2802", "DMSGLST");     //		调度员潮流结果保存信息表
            dic.Add("2803", "DCASELST");        //		调度员潮流案例保存表
            dic.Add("2804", "DSUBSCENARIO");        //		调度员潮流中的子场景
            dic.Add("2805", "DSUBSCENARIODATA");        //		调度员潮流中的子场景数据
            dic.Add("2806", "DSNAPLST");        //	调度员潮流保存断面数据
            dic.Add("2807", "DSCENARIO");       //	调度员潮流保存场景数据
            dic.Add("2808", "DEVENT");      //		调度员潮流的历史灾变事件信息表
            dic.Add("2809", "DFAULTLST");       //	调度员潮流的故障列项信息表
            dic.Add("2810", "DBSINF");      //	调度员潮流的越限事件信息表
            dic.Add("2811", "DDEVBRKASSO");     //	调度员潮流的修改开关与设备关系信息表
            dic.Add("2812", "DVIOINF");     //	调度员潮流的越限信息表
            dic.Add("2813", "DOPERANALYSIS");       //	调度员潮流的操作合理性记录
            dic.Add("2814", "DPROCESSINF");     //	调度员潮流的结果过程
            dic.Add("2815", "DAUTOEQUIPMENT");      //	辅助决策分析的安稳控制设备信息表
            dic.Add("2816", "DAUTOCONDITION1");     //	辅助决策分析的安稳策略信息表	（表1）
            dic.Add("2817", "DAUTOCONDITION2");     //	辅助决策分析的安稳策略信息表	（表2）
            dic.Add("2818", "DAUTOSTRATEGY");       //	辅助决策分析的安稳控制信息过滤表	（过滤掉已经被投运的装置）
            dic.Add("2819", "DAUTOACTION");     //	辅助决策分析的安稳控制策略信息表
            dic.Add("2820", "DVIOHIS");     //	辅助决策越限历史记录表
            dic.Add("2821", "DSECDEVACTINF");       //	二次设备动作信息
            dic.Add("2822", "DLDSHEDTYPE");     //	辅助决策分析的安稳控制类型定义表
            dic.Add("2823", "DLDSHEDMNG");      //	辅助决策分析的切负荷管理控制表
            dic.Add("2824", "DLDSHEDDATA");     //	辅助决策分析的切负荷管理数据表
            dic.Add("2825", "DEVALRULECOMM");       //	辅助决策分析的故障事故评估通用规则表
            dic.Add("2826", "DEVALRULECUST");       //	辅助决策分析的故障事故评估用户规则表
            dic.Add("2827", "DEVALRSLT");       //	辅助决策分析的故障事故评估结果表
            dic.Add("2828", "DINSTRSIM");       //	辅助决策分析的仿真指导控制条件表
            dic.Add("2829", "DUSAGELOG");       //	辅助决策分析的故障或事故仿真结果操作记录表
            dic.Add("2830", "DEVALRSLTITEM");       //	辅助决策分析的故障事故仿真评估结果条目表
            dic.Add("2832", "DRUNINGLOG");      //	辅助决策分析的故障和事故仿真告警日志表
            dic.Add("2833", "DFORMULA");        //	辅助决策分析的指标计算公式定义
            dic.Add("2834", "DFORMULAELEM");        //	辅助决策分析的指标计算公式元素定义
            dic.Add("2835", "DAISLINF");        //	辅助决策分析的计算结果中的孤立系统信息
            dic.Add("2836", "DUSERPRIV");       //	辅助决策分析的故障或事故仿真结果用户权限表
            dic.Add("2837", "DSECASELST");      //	安全分析结果保存信息
            dic.Add("2838", "DGRAPH_UPDATE_INF");       //	辅助决策的更新时间（哪些租户的图形数据更新后，需要通知安全分析或辅助决策进行CASE模型切换）
            dic.Add("2840", "DMONUSR");     //	辅助决策分析的安全分析操作监视人员信息
            dic.Add("2841", "DSECDATAFILE");        //	辅助决策分析的安稳控制管理控制表
            // The DPROTMODELTYPE* names occupy 2850 to 2857, and the related DPROT* result names
            // occupy 2860 to 2874. Codes 2858 and 2859 are skipped. The keys then continue with
            // 2877 and 2878 and jump to 2883.
            dic.Add("2850", "DPROTMODELTYPELN");        //	辅助决策分析的输电线路保护类型映射表
            dic.Add("2851", "DPROTMODELTYPEBUS");       //	辅助决策分析的母线保护类型映射表
            dic.Add("2852", "DPROTMODELTYPEUN");        //	辅助决策分析的发电机保护类型映射表
            dic.Add("2853", "DPROTMODELTYPEXFMR");      //	辅助决策分析的变压器保护类型映射表
            dic.Add("2854", "DPROTMODELTYPECP");        //	辅助决策分析的并联电容器、电抗器保护类型映射表
            dic.Add("2855", "DPROTMODELTYPELD");        //	辅助决策分析的负荷保护类型映射表
            dic.Add("2856", "DPROTMODELTYPECB");        //	辅助决策分析的开关配置类型映射表
            dic.Add("2857", "DPROTMODELTYPEDC");        //	辅助决策分析的直流保护类型映射表
            dic.Add("2860", "DPROTTYPE");       //	辅助决策分析的保护动作类型表
            dic.Add("2861", "DPROTSETTEMPLATE");        //	辅助决策分析的保护动作模板定义表
            dic.Add("2862", "DPROTSETTEMPLATEEQUIPREL");        //	辅助决策分析的保护动作模板订正表
            dic.Add("2863", "DPROTEQUIP");      //	辅助决策分析的设备保护类型表
            dic.Add("2864", "DPROTEQUIPTYPEREL");       //	辅助决策分析的保护配置订正表
            dic.Add("2865", "DRECLOSINGTEMPLATE");      //	辅助决策分析的重合闸动作模板定义表
            dic.Add("2866", "DRECLOSINGEQUIP");     //	辅助决策分析的重合闸配置表
            dic.Add("2867", "DPROTBUS");        //	辅助决策分析的母线保护结果表
            dic.Add("2868", "DPROTLN");     //	辅助决策分析的线路保护结果表
            dic.Add("2869", "DPROTXFMR");       //	辅助决策分析的变压器保护结果表
            dic.Add("2870", "DPROTUN");     //	辅助决策分析的发电机保护结果
            dic.Add("2871", "DPROTCP");     //	辅助决策分析的并联电容器保护结果
            dic.Add("2872", "DPROTLD");     //	辅助决策分析的负荷保护结果
            dic.Add("2873", "DPROTCB");     //	辅助决策分析的开关配置结果表
            dic.Add("2874", "DPROTDC");     //	辅助决策分析的直流保护结果表
            dic.Add("2877", "DPROTCHECKMSG");       //	辅助决策分析的保护配置结果表
            dic.Add("2878", "DPROTACTRECLST");      //	辅助决策分析得到的保护结果列表
            // The later 2800s are scattered: 2883 to 2888, 2890 to 2893, 2895 to 2897, 2899 and
            // 2900, then 2940. Codes such as 2889, 2894 and 2898 sit between present keys but are
            // not added.
            dic.Add("2883", "DEARCCP");     //	辅助决策分析的电抗器配置
            dic.Add("2884", "DEARCTAPTYPE");        //	辅助决策分析的电抗器挡位配置
            dic.Add("2885", "DBSBSL");      //	辅助决策分析的电压等级变压器
            dic.Add("2886", "DLDAREA");     //	辅助决策分析的分区定义
            dic.Add("2887", "DBSLDAREA");       //	辅助决策分析的电压等级分区
            dic.Add("2888", "DDEVLDAREA");      //	辅助决策分析的负荷投切分区
            dic.Add("2890", "DEVALLOGINIT");        //	辅助决策分析的故障推演日志初始化表
            dic.Add("2891", "DEVALLOGPROCESS");     //	辅助决策分析的故障推演日志执行表
            dic.Add("2892", "DOPERERROR");      //	辅助决策分析的操作合理性的报拒情况
            dic.Add("2893", "DENERGYLOSS");     //	辅助决策分析的电力传输能量损失
            dic.Add("2895", "DFLOWINFO");       //	辅助决策的断面潮流信息表
            dic.Add("2896", "DOPERPRIV");       //	辅助决策分析的操作判据权限表
            dic.Add("2897", "DFLOWINFOERROR");      //	辅助决策的潮流收敛异常信息表
            dic.Add("2899", "DPROGRESSINFO");       //	辅助决策分析的计算进度
            dic.Add("2900", "DDHLCASELST");     //	调度员潮流生成的列表
            dic.Add("2940", "DHLEVENT");        //	调度模拟事件表
            // The CLORA_ names fill 3026 to 3032, and the RAPS names fill 3051 to 3058. Codes 3033
            // to 3050 are not present. RAPSGLOBAL at 3051 has no underscore after RAPS, so a
            // filter on "RAPS_" returns only 3052 to 3058.
            dic.Add("3026", "CLORA_GLOBAL");        //	分层分区控制全局信息表
            dic.Add("3027", "CLORA_LOOP_BRANCH");       //	分层分区控制环支路表
            dic.Add("3028", "CLORA_I_TIME_DOMAIN");     //	分层分区控制时域划分信息表
            dic.Add("3029", "CLORA_XFMR_SET");      //	分层分区控制主变配置表
            dic.Add("3030", "CLORA_CAP_SET");       //	分层分区控制电容器组配置表
            dic.Add("3031", "CLORA_OUTLIMIT_ADJUSTMENT");       //	分层分区控制参数调整表
            dic.Add("3032", "CLORA_CONFIG");        //	分层分区控制配置信息表
            dic.Add("3051", "RAPSGLOBAL");      //	相似方式记录表
            dic.Add("3052", "RAPS_MODE");       //	相似方式记录表
            dic.Add("3053", "RAPS_USERCONTRAL");        //	人工调整量
            dic.Add("3054", "RAPS_MODERESULT");     //	方式调整结果表
            dic.Add("3055", "RAPS_MODERESULT_MEMBER");      //	方式调整结果表
            dic.Add("3056", "RAPS_MODE_YEARRATE");      //	相似方式计算年统计表
            dic.Add("3057", "RAPS_MODE_MOTHRATE");      //	相似方式计算月统计表
            dic.Add("3058", "RAPS_MODE_DATERATE");      //	相似方式计算日统计表
            // The PDSCS_ block runs from 3200 to 3282. Codes 3203, 3264 and 3267 to 3270 are
            // skipped inside it. Some names have a base form plus numbered or suffixed twins at
            // unrelated codes. For example, PDSCS_CASE is 3209 and PDSCS_CASE_NEW is 3224, and
            // PDSCS_INFO is 3210 and PDSCS_INFO_NEW is 3225.
            dic.Add("3200", "PDSCS_CAL_TASK");      //	节假日任务信息
            dic.Add("3201", "PDSCS_MONITOR_TASK");      //	节假日的监视任务信息
            dic.Add("3202", "PDSCS_CAL_RESULT");        //	计算结果
            dic.Add("3204", "PDSCS_CASE_PLAN");     //	实现功能
            dic.Add("3205", "PDSCS_GD_INFO");       //	备用自动投切装置动作信息表
            dic.Add("3206", "PDSCS_HZ_INFO");       //	电厂异常信息表
            dic.Add("3207", "PDSCS_HB_INFO");       //	版本表
            dic.Add("3208", "PDSCS_HD_INFO");       //	老化信息表
            dic.Add("3209", "PDSCS_CASE");      //	安排两天方式
            dic.Add("3210", "PDSCS_INFO");      //	求解过程信息表
            dic.Add("3211", "PDSCS_CURRENT_CASE");      //	CASE信息
            dic.Add("3212", "PDSCS_COMPUTER");      //	将要计算信息
            dic.Add("3213", "PDSCS_PLANIMPINFO");       //	导入计划信息
            dic.Add("3214", "PDSCS_SCSINFO");       //	计算表单
            dic.Add("3215", "PDSCS_DAYSCS_INFO");       //	安全稳定计算信息
            dic.Add("3216", "PDSCS_DAYSCS_INFO_AREA");      //	安全稳定计算信息
            dic.Add("3217", "PDSCS_WATCH_NEW");     //	守护最新表
            dic.Add("3218", "PDSCS_CALPERC");       //	计算进度状态信息
            dic.Add("3219", "PDSCS_CALTASK");       //	计算任务单信息
            dic.Add("3220", "PDSCS_DATAMODEL");     //	流程计算模型数据信息
            dic.Add("3221", "PDSCS_LFRESULTINFO");      //	潮流结果信息
            dic.Add("3222", "PDSCS_CUTINFO");       //	削负荷量信息
            dic.Add("3223", "PDSCS_CALCINFO");      //	计算信息表
            dic.Add("3224", "PDSCS_CASE_NEW");      //	安排两天方式(new)
            dic.Add("3225", "PDSCS_INFO_NEW");      //	求解过程信息表new
            dic.Add("3226", "PDSCS_CURVE_INFO");        //	曲线画图信息表
            dic.Add("3227", "PDSCS_CURVE");     //	曲线数值信息表
            dic.Add("3228", "PDSCS_LFSCADA_CMP");       //	数据比对
            dic.Add("3229", "PDSCS_LF_PLAN_DIFF");      //	计划偏差
            dic.Add("3230", "PDSCS_TTC_MIN");       //	TTC
            dic.Add("3231", "PDSCS_DAYSCS_PLANUPD");        //	发电侧计划
            dic.Add("3232", "PDSCS_COMPUTER_NEW");      //	将要计算信息
            dic.Add("3233", "PDSCS_PLANIMPINFO_NEW");       //	导入信息
            dic.Add("3234", "PDSCS_PLANCHECKDATA");     //	计划计算检查结果
            dic.Add("3235", "PDSCS_PLANCHECKPERCENT");      //	计划检查进度
            dic.Add("3236", "PDSCS_CZP_INFO");      //	承载潮流
            dic.Add("3237", "PDSCS_CZP_RD");        //	承载潮流             容电曲线
            dic.Add("3238", "PDSCS_JX_INFO");       //	机会约束
            dic.Add("3239", "PDSCS_JX_QUJIAN");     //	机会约束区间调整结果
            // The numbered PDSCS variants do not sit at a constant distance from their base.
            // PDSCS_CALCINFO is 3223, CALCINFO1 is 3240 and CALCINFO2 is 3244. PDSCS_TTC_MIN is
            // 3230, TTC_MIN1 is 3243 and TTC_MIN2 is 3247. Each one must be located by its own
            // key.
            dic.Add("3240", "PDSCS_CALCINFO1");     //	计算信息
            dic.Add("3241", "PDSCS_CURVE1");        //	TTC计算数值信息表
            dic.Add("3242", "PDSCS_CURVE_INFO1");       //	TTC曲线图画图信息表
            dic.Add("3243", "PDSCS_TTC_MIN1");      //	TTC
            dic.Add("3244", "PDSCS_CALCINFO2");     //	计算信息
            dic.Add("3245", "PDSCS_CURVE2");        //	TTC计算数值信息表
            dic.Add("3246", "PDSCS_CURVE_INFO2");       //	曲线画图信息表
            dic.Add("3247", "PDSCS_TTC_MIN2");      //	tTTC
            dic.Add("3248", "PDSCS_DAYSCS_PLANUPD_CZP");        //	承载潮流
            dic.Add("3249", "PDSCS_VS_RESTORE");        //	零换顶点
            dic.Add("3250", "PDSCS_VS_ADJUST");     //	合理预控
            dic.Add("3251", "PDSCS_PADJUST1UN");        //	一点调节
            dic.Add("3252", "PDSCS_PADJUSTCTRL");       //	联络线调整易控容量
            dic.Add("3253", "PDSCS_RESCHEDULINGGENERATION");        //	再调度
            // The _JX variants at 3254 to 3258 sit five codes above their base names at 3249 to
            // 3253, and the _CZP variants at 3259 to 3262 sit ten above. For example,
            // PDSCS_VS_RESTORE is 3249, its _JX variant is 3254 and its _CZP variant is 3259. The
            // fifth _CZP entry, at 3263, is spelled differently from its base name, so build that
            // name from the literal rather than from the pattern.
            dic.Add("3254", "PDSCS_VS_RESTORE_JX");     //	机会约束零换顶点
            dic.Add("3255", "PDSCS_VS_ADJUST_JX");      //	机会约束合理预控
            dic.Add("3256", "PDSCS_PADJUST1UN_JX");     //	机会约束一点调节
            dic.Add("3257", "PDSCS_PADJUSTCTRL_JX");        //	机会约束联络线调整
            dic.Add("3258", "PDSCS_RESCHEDULINGGENERATION_JX");     //	机会约束再调度
            dic.Add("3259", "PDSCS_VS_RESTORE_CZP");        //	承载潮流零换顶点
            dic.Add("3260", "PDSCS_VS_ADJUST_CZP");     //	承载潮流合理预控
            dic.Add("3261", "PDSCS_PADJUST1UN_CZP");        //	承载潮流一点调节
            dic.Add("3262", "PDSCS_PADJUSTCTRL_CZP");       //	承载潮流联络线调整
            dic.Add("3263", "PDSCS_RESCHEDULGENERATION_CZP");       //	承载潮流再调度
            dic.Add("3265", "PDSCS_LOGINFO");       //	日志
            dic.Add("3266", "PDSCS_CASE_STATUS");       //	方式颜色
            dic.Add("3271", "PDSCS_STATIC_TIME");       //	计算时间
            dic.Add("3272", "PDSCS_SCCOUT_TIME");       //	计算时间
            dic.Add("3273", "PDSCS_SSTOUT_TIME");       //	计算时间
            dic.Add("3274", "PDSCS_STOUT_TIME");        //	计算时间
            dic.Add("3275", "PDSCS_SCS_CURVE");     //	断面曲线
            dic.Add("3276", "PDSCS_STOUT_INFO");        //	暂态结果
            dic.Add("3277", "PDSCS_SCCOUT_EXCEED");     //	静态结果
            dic.Add("3278", "PDSCS_STOUT_EXCEED");      //	暂态结果
            dic.Add("3279", "PDSCS_N1_EXCEED");     //	静态结果
            dic.Add("3280", "PDSCS_SASTACUT_EXCEED");       //	静态稳定切断结果
            dic.Add("3281", "PDSCS_STATIC_STAT_TABLE");     //	安全稳定计划校核
            dic.Add("3282", "PDSCS_SST_EXCEED");        //	暂稳定预想事故越限信息表
            // Codes 3300 to 3328 are sparse and mostly have no trailing comment. They include
            // several test tables, which are still inserted unconditionally. Whether a key has a
            // comment has no effect on the dictionary.
            dic.Add("3300", "RDBTEST");     //	RDB性能测试用表
            dic.Add("3302", "SCS22");
            dic.Add("3303", "SCS2");
            dic.Add("3305", "AAAAAAA");
            dic.Add("3306", "ATEST");
            dic.Add("3307", "SCS_CURRENTCASE");
            dic.Add("3308", "SCS_TEST");
            dic.Add("3309", "SCS_TEST1");
            dic.Add("3310", "PDSCS_TEST");
            dic.Add("3311", "ZYTEST");
            dic.Add("3312", "GSLTEST");
            dic.Add("3314", "PDSCSLU");
            dic.Add("3315", "PDSCSGUANG");
            dic.Add("3317", "PDSCS_STATIC_STATS");
            dic.Add("3328", "Y20101115");
            // The I_ALARM_ names cover 3330 to 3339, 3350, 3351 and, much earlier, 1831. Codes
            // 3340 to 3343 use names with no I_ALARM_ prefix, although they sit inside the same
            // key run. Selecting by prefix and selecting by key range therefore give different
            // sets.
            dic.Add("3329", "PDSCS_CALPERC_LOG");       //	计算进度状态信息日志
            dic.Add("3330", "I_ALARM_STATICS");     //	III道预警统计信息
            dic.Add("3331", "I_ALARM_SAVE_POSITION");       //	存储记录光标位置
            dic.Add("3332", "I_ALARM_APP_INFO");        //	监视应用状态信息表
            dic.Add("3333", "I_ALARM_GROUP_CONFIG");        //	III道预警组配置信息表
            dic.Add("3334", "I_ALARM_ST_CONFIG");       //	III道预警安全稳定预警配置信息表
            dic.Add("3335", "I_ALARM_RECORD");      //	III道预警计算结果记录表
            dic.Add("3336", "I_ALARM_CONVERTER");       //	三道预警计算结果转换表
            dic.Add("3337", "I_ALARM_PLAN_MONI");       //	监视计划情况
            dic.Add("3338", "I_ALARM_YX_INFO");     //	监视遥信信息
            dic.Add("3339", "I_ALARM_PARA_CONFIG");     //	III道预警参数配置表
            dic.Add("3340", "WDLIMIT");     //	III道稳定限额配置信息表
            dic.Add("3341", "SECTION");     //	网络主备控制模块管理的安全控制区表
            dic.Add("3342", "CONDITION");       //	安全控制区安全约束定义表
            dic.Add("3343", "DEVICE");      //	监视的线路表
            dic.Add("3350", "I_ALARM_AREA_STATICS");        //	III道预警统计信息
            dic.Add("3351", "I_ALARM_TRIP_PARA");       //	潮流跳闸统计分析监视数据签名解
            dic.Add("3358", "ALARM_CLASSIFY_CONFIG");       //	告警归类配置表
            dic.Add("3359", "ALARM_CLASSIFY_DISPLAY_CONFIG");       //	告警归类展示配置表
            // Code 3406 stands alone between 3359 and 3501. As the suffixed relative of
            // GN_THERM_P_CURVE at 646, it is matched by StartsWith("GN_THERM_P_CURVE") but not by
            // an exact comparison.
            dic.Add("3406", "GN_THERM_P_CURVE_KD");     //	机组调峰火力机组出力曲线考德瑞黑马温控制数据表
            // Every code from 3501 through 3515 is present, and all of these names share the
            // CEPRI_AGC_ prefix. This is one of the ranges where key span and prefix coincide
            // exactly.
            dic.Add("3501", "CEPRI_AGC_GLOBAL");        //	AGC等值下发方式全局数据
            dic.Add("3502", "CEPRI_AGC_MEASANALOG");        //	AGC等值日下发模数定义表
            dic.Add("3503", "CEPRI_AGC_MEASPOINT");     //	AGC等值日下发开关定义表
            dic.Add("3504", "CEPRI_AGC_ALARMDEFINE");       //	AGC等值运行异常告警定义表
            dic.Add("3505", "CEPRI_AGC_ACTLOG");        //	AGC等值运行异常记录数据表
            dic.Add("3506", "CEPRI_AGC_AREA");      //	AGC控制区域数据表
            dic.Add("3507", "CEPRI_AGC_PLANT");     //	AGC电厂定义表
            dic.Add("3508", "CEPRI_AGC_PLC");       //	AGC机组控制组数据表
            dic.Add("3509", "CEPRI_AGC_UNIT");      //	AGC机组数据表
            dic.Add("3510", "CEPRI_AGC_CORRIDOR");      //	AGC断面数据表
            dic.Add("3511", "CEPRI_AGC_TIELINE");       //	AGC联络线数据表
            dic.Add("3512", "CEPRI_AGC_CPSDAY");        //	AGC考核日统计数据
            dic.Add("3513", "CEPRI_AGC_CPSMIN");        //	AGC考核分钟统计数据表
            dic.Add("3514", "CEPRI_AGC_AREASTAT");      //	AGC区域统计数据
            dic.Add("3515", "CEPRI_AGC_PLCSTAT");       //	AGC机组控制组统计数据
            // The 3600 to 3626 run skips 3617 and 3619. Several of these names are short words,
            // such as IED, VENDOR and LNODE, and a Contains search for them would also match
            // longer names elsewhere in the table. Exact comparison is the only way to reach one
            // entry by name.
            dic.Add("3600", "IED");     //	智能电子设备表
            dic.Add("3601", "LDEVICE");     //	逻辑设备表
            dic.Add("3602", "LNODE");       //	逻辑节点表
            dic.Add("3603", "FISSTATUS");       //	状态逻辑节点元素表
            dic.Add("3604", "FISANALOG");       //	模拟测量值的逻辑节点表
            dic.Add("3605", "FISEVENT");        //	事件表
            dic.Add("3606", "FISEVENTPARA");        //	事件的逻辑节点参数表
            dic.Add("3607", "FISSETTING");      //	实时定值表
            dic.Add("3608", "LNODETYPE");       //	逻辑节点类型表
            dic.Add("3609", "VENDOR");      //	厂商表
            dic.Add("3610", "FISCHANNEL");      //	通道配置表
            dic.Add("3611", "FISPROTOCOL");     //	相关协议表
            dic.Add("3612", "FISSETBIT");       //	软压板表
            dic.Add("3613", "FISSETTINGREF");       //	定值基础表
            dic.Add("3614", "FISRECANALOG");        //	录波模拟量表
            dic.Add("3615", "FISRECDIGIT");     //	录波开关量表
            dic.Add("3616", "EQUIP_LN");        //	设备逻辑节点映射表
            dic.Add("3618", "FISFESGROUP");     //	实时监视定制（功能列表）
            dic.Add("3620", "FISWAVEITEM");     //	录波信息
            dic.Add("3621", "FISALARMITEM");        //	告警信息
            dic.Add("3622", "FISFAULTITEM");        //	故障信息
            dic.Add("3623", "FISCOMMALARMITEM");        //	设备通信状态
            dic.Add("3624", "FISIEDALARMITEM");     //	设备硬件告警
            dic.Add("3625", "FISCHANNELSTAT");      //	设备通道状态
            dic.Add("3626", "FISIEDSTAT");      //	设备运行情况
            // The 3630 to 3646 run is contiguous, and 3688 stands alone after it. The TB_ and
            // WDM_ZHZS_ prefixes interleave within the run, so neither prefix maps to a continuous
            // key range.
            dic.Add("3630", "TB_FARM_INFO");        //	风电场表
            dic.Add("3631", "WDM_ZHZS_PREPOWER");       //	风电预测功率
            dic.Add("3632", "WDM_ZHZS_TRUEPOWER");      //	风电预测实际功率
            dic.Add("3633", "WDM_ZHZS_PLANPOWER");      //	风电预测计划功率
            dic.Add("3634", "TB_UNIT_INFO");        //	风机表
            dic.Add("3635", "TB_RESULT_MEAN");      //	预测结果表
            dic.Add("3636", "TB_FIF_REALPOWER");        //	风电厂实际功率an分钟平均值
            dic.Add("3637", "TB_REAL_STATE");       //	风机实时运行状态数据
            dic.Add("3638", "TB_ONE_REALPOWER");        //	单台风机实际功率
            dic.Add("3639", "WDM_ZHZS_WARN");       //	风电监视越限告警
            dic.Add("3640", "ZHZS_EVENT_ALARM");        //	风电事件报警（风机状态变化触发）
            dic.Add("3641", "WDM_ZHZS_FARM_SINGLE");        //	风场单机数据
            dic.Add("3642", "WDM_ZHZS_WIND_RTDATA");        //	风机实时数据
            dic.Add("3643", "WDM_ZHZS_WIND_RTCURVE");       //	风机实时数据曲线；
            dic.Add("3644", "WDM_ZHZS_CAP_TAISHU");     //	无功补偿器台数
            dic.Add("3645", "WDM_ZHZS_INSCAP");     //	总装机容量
            dic.Add("3646", "WDM_ZHZS_SINGLE_INFO");        //	风机投切状态
            dic.Add("3688", "TB_TEST");     //	预测表1测试
            // Codes 3807 to 3809 are followed by 3861 to 3863 and 3867 to 3869. PERM_RESREGION at
            // 3861 and PERM_USER_REGION at 3862 are distinct strings from PERM_ROLE_RESREGION at
            // 33 and PERM_USER_RESREGION at 44. A name search must therefore use the exact
            // spelling of the entry it wants.
            dic.Add("3807", "PLANTS_UNIT_INFO");        //	机组能耗
            dic.Add("3808", "DESULF_STATIC");       //	脱硫工况地方政府要求
            dic.Add("3809", "DESULF_CALC");     //	脱硫工况计算结果
            dic.Add("3861", "PERM_RESREGION");      //	权限-->角色图形区域表
            dic.Add("3862", "PERM_USER_REGION");        //	权限-->用户图形区域表
            dic.Add("3863", "PERM_ROLE_REGION");        //	角色图形区域表
            dic.Add("3867", "VOLTAGE_EVALUATION_RESULT");       //	电压质量-->评估结果
            dic.Add("3868", "VOLTAGE_UNQUALIFIED_INFO");        //	电压质量-->不合格信息
            dic.Add("3869", "VOLTAGE_LIMIT_INFO");      //	电压质量-->越限信息
            // Every entry from 4000 to 4490 carries the same trailing comment, but each is still
            // added unconditionally. The dictionary keeps only code and name, with no status
            // field, so a caller cannot tell these entries apart from any others using dic alone.
            dic.Add("4000", "PARA_RTS_EMS");        //	丢弃表
            dic.Add("4001", "INFO_RTS_EMS");        //	丢弃表
            dic.Add("4002", "QUEUE_RTS_EMS");       //	丢弃表
            dic.Add("4003", "RUNINFO_RTS_EMS");     //	丢弃表
            dic.Add("4010", "PARA_NETMODEL_EMS");       //	丢弃表
            dic.Add("4011", "VERESULT_NETMODEL_EMS");       //	丢弃表
            dic.Add("4020", "PASOVE_COMM_EMS");     //	丢弃表
            dic.Add("4021", "PASALM_COMM_EMS");     //	丢弃表
            dic.Add("4022", "DIILND_COMM_EMS");     //	丢弃表
            dic.Add("4023", "DIITER_COMM_EMS");     //	丢弃表
            dic.Add("4024", "INFO_COMM_EMS");       //	丢弃表
            dic.Add("4025", "RECENTMSG_COMM_EMS");      //	丢弃表
            dic.Add("4026", "POWERFLOW_COMM_EMS");      //	丢弃表
            dic.Add("4027", "BNLNMAP_COMM_EMS");        //	丢弃表
            dic.Add("4028", "BNDEV_ACLN_COMM_EMS");     //	丢弃表
            dic.Add("4029", "BSILND_COMM_EMS");     //	丢弃表
            dic.Add("4030", "PARA_RTNET_EMS");      //	丢弃表
            dic.Add("4031", "WEIG_RTNET_EMS");      //	丢弃表
            dic.Add("4032", "THRESHOLD_RTNET_EMS");     //	丢弃表
            dic.Add("4033", "MANUALPOINT_RTNET_EMS");       //	丢弃表
            dic.Add("4034", "MANUALMEAS_RTNET_EMS");        //	丢弃表
            dic.Add("4035", "MULCB_RTNET_EMS");     //	丢弃表
            dic.Add("4036", "PSUD_RTNET_EMS");      //	丢弃表
            dic.Add("4037", "WPOINT_RTNET_EMS");        //	丢弃表
            dic.Add("4038", "WMEAS_RTNET_EMS");     //	丢弃表
            dic.Add("4039", "UNOB_RTNET_EMS");      //	丢弃表
            dic.Add("4040", "SEMEAS_RTNET_EMS");        //	丢弃表
            dic.Add("4041", "STATISTICS_RTNET_EMS");        //	丢弃表
            dic.Add("4042", "LATESTBADPOINT_RTNET_EMS");        //	丢弃表
            dic.Add("4043", "LATESTBADMEAS_RTNET_EMS");     //	丢弃表
            dic.Add("4044", "SPECIALWEIG_RTNET_EMS");       //	丢弃表
            dic.Add("4045", "LNPX_RTNET_EMS");      //	丢弃表
            dic.Add("4046", "HOURLYSTAT_RTNET_EMS");        //	丢弃表
            dic.Add("4047", "DAILYSTAT_RTNET_EMS");     //	丢弃表
            dic.Add("4048", "MONTHLYSTAT_RTNET_EMS");       //	丢弃表
            dic.Add("4049", "YEARLYSTAT_RTNET_EMS");        //	丢弃表
            dic.Add("4050", "KEYMES_RTNET_EMS");        //	丢弃表
            dic.Add("4051", "BOUNMS_RTNET_EMS");        //	丢弃表
            dic.Add("4052", "FAC_ELI_RTNET_EMS");       //	丢弃表
            dic.Add("4053", "DIV_ELI_RTNET_EMS");       //	丢弃表
            // After 4053 the keys jump to 4065, then 4381, then the run 4401 to 4417 and 4421. The
            // final run from 4456 to 4490 skips 4473, 4476 and 4477.
            dic.Add("4065", "LDTYPE_COMM_EMS");     //	丢弃表
            dic.Add("4381", "BUSV_OPF_EMS");        //	丢弃表
            dic.Add("4401", "RTLOAD_BUSLF_EMS");        //	丢弃表
            dic.Add("4402", "BUSLF_AVOID_STAT");        //	丢弃表
            dic.Add("4403", "BUSLF_PARA");      //	丢弃表
            dic.Add("4404", "BUSLF_SHIFT");     //	丢弃表
            dic.Add("4405", "BUSLF_SHIFT_INFO");        //	丢弃表
            dic.Add("4406", "BUSLF_SMALL_CHANGE");      //	丢弃表
            dic.Add("4407", "BUSLF_SMALL_UNIT");        //	丢弃表
            dic.Add("4408", "BUSLF_STAT_PNT");      //	丢弃表
            dic.Add("4409", "BUSLF_WEATHER_INFO");      //	丢弃表
            dic.Add("4410", "FORELOAD_BUSLF_EMS");      //	丢弃表
            dic.Add("4411", "LF_WEATHER_DATA");     //	丢弃表
            dic.Add("4412", "BUSLF_TLOAD24");       //	丢弃表
            dic.Add("4413", "BUSLF_HUMID_LOAD24");      //	丢弃表
            dic.Add("4414", "BUSLF_JSL_LOAD24");        //	丢弃表
            dic.Add("4415", "BUSLF_DAY_STAT_RESULT");       //	丢弃表
            dic.Add("4416", "BUSLF_DAY_STAT_RESULT_SS");        //	丢弃表
            dic.Add("4417", "BUSLF_IGNOR");     //	丢弃表
            dic.Add("4421", "LF_DAY_WEATHER_DATA");     //	丢弃表
            dic.Add("4456", "LF_DVLD");     //	丢弃表
            dic.Add("4457", "LF_WEIGHT");       //	丢弃表
            dic.Add("4458", "LF_WEATHER");      //	丢弃表
            dic.Add("4459", "LF_TLOAD24");      //	丢弃表
            dic.Add("4460", "LF_STAT");     //	丢弃表
            dic.Add("4461", "LF_SS_WEIGHT");        //	丢弃表
            dic.Add("4462", "LF_SHARE_RESULT");     //	丢弃表
            dic.Add("4463", "LF_SAMPLE");       //	丢弃表
            dic.Add("4464", "LF_HOLIDAY_DEFINE");       //	丢弃表
            dic.Add("4465", "LF_FORE_WEATHER");     //	丢弃表
            dic.Add("4466", "LF_EVENT_SUB");        //	丢弃表
            dic.Add("4467", "LF_EVENT");        //	丢弃表
            dic.Add("4468", "LF_CURV");     //	丢弃表
            dic.Add("4469", "LF_BAD_JUDGE");        //	丢弃表
            dic.Add("4470", "LF_CTRL_PARA");        //	丢弃表
            dic.Add("4471", "LF_CLMT_MODE");        //	丢弃表
            dic.Add("4472", "LF_BP_SYS_FILE");      //	丢弃表
            dic.Add("4474", "LF_AUTORUN_SETTING");      //	丢弃表
            dic.Add("4475", "LF_ADD_METHOD_LIST");      //	丢弃表
            dic.Add("4478", "LF_ADD_METHOD_DETAIL");        //	丢弃表
            dic.Add("4479", "LF_COMMODEL_PARA");        //	丢弃表
            dic.Add("4480", "LF_ALGO_DEFINE");      //	丢弃表
            dic.Add("4481", "LF_USER_AREA");        //	丢弃表
            dic.Add("4482", "LF_NORMAL_TRAIN_LIST");        //	丢弃表
            dic.Add("4483", "LF_NORMAL_TRAIN_DETAIL");      //	丢弃表
            dic.Add("4484", "LF_SYN_SCHEME_LIST");      //	丢弃表
            dic.Add("4485", "LF_SYN_SCHEME_DETAIL");        //	丢弃表
            dic.Add("4486", "LF_NO_CHECK_INFO");        //	丢弃表
            dic.Add("4487", "LF_LOG_INFO");     //	丢弃表
            dic.Add("4488", "LF_SYS_BUS_CHECK");        //	丢弃表
            dic.Add("4489", "LF_HLOAD24");      //	丢弃表
            dic.Add("4490", "LF_JLOAD24");      //	丢弃表
            // The 6900s start at 6900 to 6905, skip 6906 and 6907, and continue from 6908 to 6920.
            // Names in this stretch begin with MOS_, SCS_ and GEN_, so the key span again covers
            // several prefixes.
            dic.Add("6900", "MOS_CASE_ADMIN");      //	调度员潮流程序管理
            dic.Add("6901", "MOS_CASE_CAL_CTL");        //	方式计算控制表
            dic.Add("6902", "MOS_CASE_LOG");        //	方式计算日志
            dic.Add("6903", "MOS_CASE_SCHED_DETAIL");       //	方式设置细明表
            dic.Add("6904", "MOS_CASE_STAT");       //	方式状态表
            dic.Add("6905", "MOS_CASE_CONFIG");     //	方式程序配置表
            dic.Add("6908", "SCS_SENSEXP_INFO");        //	调度表单断面灵敏度C表主表数据
            dic.Add("6909", "MOS_FILE_MANAGE_LOG");     //	文件管理监视日志表
            dic.Add("6910", "MOS_FILE_MANAGE_STATUS");      //	文件管理监视状态表
            dic.Add("6911", "MOS_CASE_APP_CONFIG");     //	分析程序参数配置
            dic.Add("6912", "SCS_CTLPAR_DEFINE");       //	建模软件需要给计算程序的控制参数表
            dic.Add("6913", "SCS_CTLPAR_DETAIL");       //	建模软件需要给计算程序的控制参数表
            dic.Add("6914", "SCS_FAULT_DETAIL");        //	新疆调度模式电气接线
            dic.Add("6915", "SCS_FAULT_TIME");      //	新疆调度模式永久性线路故障表
            dic.Add("6916", "SCS_FAULT_SHORTDEV");      //	新疆调度模式最严重元件表
            dic.Add("6917", "SCS_FAULT_OVERDEV");        //新疆调度模式过载元件表
            dic.Add("6918", "GEN_EXAMINE_TYPE");        //	电厂考核调度指令原因分类
            dic.Add("6919", "MOS_ST_EXTERN");       //	电厂哪些节点从外网获取潮流数据
            dic.Add("6920", "SCS_SUMSETTING_BYVOLTAGE");        //	计划电压倾向根据电压等级设定
            // The GDTRA_ names come in families of seven consecutive keys, always in the order LF,
            // BUSLF, TIELINESCHEDULE, OSSCHEDULE, PRESCHEDULE, INTERFACE, INTERFACEMAP. This _DIV
            // family starts at 6934 and the _ALL family starts at 6941. So GDTRA_INTERFACE_ALL is
            // 6941 plus 5, which is 6946, and the stored value at 6946 matches.
            dic.Add("6934", "GDTRA_LF_DIV");        //	潮流排序
            dic.Add("6935", "GDTRA_BUSLF_DIV");     //	潮流排序
            dic.Add("6936", "GDTRA_TIELINESCHEDULE_DIV");       //	潮流排序
            dic.Add("6937", "GDTRA_OSSCHEDULE_DIV");        //潮流排序
            dic.Add("6938", "GDTRA_PRESCHEDULE_DIV");       //	潮流排序
            dic.Add("6939", "GDTRA_INTERFACE_DIV");     //	潮流排序
            dic.Add("6940", "GDTRA_INTERFACEMAP_DIV");      //	潮流排序
            dic.Add("6941", "GDTRA_LF_ALL");        //	潮流排序
            dic.Add("6942", "GDTRA_BUSLF_ALL");     //	潮流排序
            dic.Add("6943", "GDTRA_TIELINESCHEDULE_ALL");       //	潮流排序
            dic.Add("6944", "GDTRA_OSSCHEDULE_ALL");        //	潮流排序
            dic.Add("6945", "GDTRA_PRESCHEDULE_ALL");       //	潮流排序
            dic.Add("6946", "GDTRA_INTERFACE_ALL");     //	潮流排序
            dic.Add("6947", "GDTRA_INTERFACEMAP_ALL");      //	潮流排序
            // Codes 6950, 6951 and 6955 stand alone. The run from 6968 to 6979 is contiguous.
            // Several trailing comments in the run repeat the same wording, but the names differ,
            // so each code still identifies a single table.
            dic.Add("6950", "GLBPUB_SSCANRESOURCE");        //	安全分析资源申请到情况
            dic.Add("6951", "GLBPUB_SCUCRESOURCE");     //	发电计划资源申请到情况
            dic.Add("6955", "CAS_PRD_SET");     //	暂态稳定计算设置-发输电停运计划扩展表
            dic.Add("6968", "POWER_ADJUST_INFO");       //	平衡节点潮流调整功率信息表
            dic.Add("6969", "PROCESS_SCS_INFO");        //	安全稳定预警计算信息统计表
            dic.Add("6970", "CHECK_QUERY_RESULT");      //	不平衡查询结果表
            dic.Add("6971", "SCH_PARA_INFO");       //	发电计划日平衡参数表
            dic.Add("6972", "CHECK_BALANCE_HIS");       //	发电侧日平衡历史信息表
            dic.Add("6973", "CHECK_ERROR_HIS");     //	发电侧日平衡历史信息表
            dic.Add("6974", "CHECK_DETAIL_HIS");        //	发电侧日平衡历史信息表
            dic.Add("6975", "CHECK_BALANCE_INFO");      //	发电侧日平衡计算信息表
            dic.Add("6976", "CHECK_ERROR_INFO");        //	发电侧日平衡计算信息表
            dic.Add("6977", "CHECK_ERROR_DETAIL");      //	发电侧日平衡计算信息表
            dic.Add("6978", "SCH_INDATA_MON");      //	发电侧日平衡数据监视结果信息表
            dic.Add("6979", "SCH_INDATA_INFO");     //	发电侧日平衡数据监视结果信息表
            // The base GDTRA_ family without a suffix fills 6980 to 6986 in the same seven-name
            // order as the suffixed families. SCHEDULE_GUNIT_FLAG at 6987 follows directly, but
            // its name does not start with GDTRA_, so a prefix filter stops at 6986.
            dic.Add("6980", "GDTRA_LF");        //	潮流排序
            dic.Add("6981", "GDTRA_BUSLF");     //	潮流排序
            dic.Add("6982", "GDTRA_TIELINESCHEDULE");       //	潮流排序
            dic.Add("6983", "GDTRA_OSSCHEDULE");        //	潮流排序
            dic.Add("6984", "GDTRA_PRESCHEDULE");       //	潮流排序
            dic.Add("6985", "GDTRA_INTERFACE");     //	潮流排序
            dic.Add("6986", "GDTRA_INTERFACEMAP");      //	潮流排序
            dic.Add("6987", "SCHEDULE_GUNIT_FLAG");     //	潮流排序
            // Code 6990 is a standalone entry. The _DIV_ALL family then fills 6991 to 6997 in the
            // usual seven-name order. For example, GDTRA_OSSCHEDULE_DIV_ALL is 6991 plus 3, which
            // is 6994.
            dic.Add("6990", "MWT_UD_YCJX_RJH_TB");
            dic.Add("6991", "GDTRA_LF_DIV_ALL");        //分区支持
            dic.Add("6992", "GDTRA_BUSLF_DIV_ALL");
            dic.Add("6993", "GDTRA_TIELINESCHEDULE_DIV_ALL");
            dic.Add("6994", "GDTRA_OSSCHEDULE_DIV_ALL");
            dic.Add("6995", "GDTRA_PRESCHEDULE_DIV_ALL");
            dic.Add("6996", "GDTRA_INTERFACE_DIV_ALL");
            dic.Add("6997", "GDTRA_INTERFACEMAP_DIV_ALL");
            // Every code from 8000 through 8013 is present. Some of these names, such as
            // WAMS_LINK_CONF and WAMS_ST_CONF, are the plain names LINK_CONF (1200) and ST_CONF
            // (1201) with a WAMS_ prefix. The two groups are separate entries with unrelated keys.
            dic.Add("8000", "WAMS_LINK_CONF");      //链路配置表
            dic.Add("8001", "WAMS_ST_CONF");        //厂站配置表
            dic.Add("8002", "WAMS_PMU_INFO");       //PMU装置列表
            dic.Add("8003", "WAMS_FAC_CONF");       //设备配置表
            dic.Add("8004", "WAMS_AREA_CONF");      //区域配置表
            dic.Add("8005", "WAMS_STN_TEMP");       //临时厂站配置表
            dic.Add("8006", "WAMS_RECV_ANALOG_NEW");        //WAMS接收模拟量定义表
            dic.Add("8007", "WAMS_RECV_POINT_NEW");     //WAMS接收开状态量定义表
            dic.Add("8008", "WAMS_NODE_CONF");      //WAMS节点配置表
            dic.Add("8009", "WAMS_LINK_RUNSTATUS_COUNT");       //链路状态统计表
            dic.Add("8010", "WAMS_CONF");       //WAMS配置表
            dic.Add("8011", "WAMS_LINK_RUNSTATUS_DETAIL");      //链路通信状态明细数据
            dic.Add("8012", "WAMS_PMU_RUNSTATUS_COUNT");        //pmu状态统计.
            dic.Add("8013", "WAMS_PMU_RUNSTATUS_DETAIL");       //pmu运行详情数据明细数据
            // The 8100 to 8114 run skips 8111. After it come 8120, 8121, 8125 and 8127 to 8129.
            // These WAMS_*_PARA names are the counterparts of the WAMS_*_ALARM names in the 1900s,
            // and are reachable only through their own keys.
            dic.Add("8100", "WAMS_DAMPSCAN");       //低频振荡扫描配置表
            dic.Add("8101", "WAMS_CTRL");       //WAMS高级应用配置表
            dic.Add("8102", "WAMS_OSCPARA");        //低频振荡参数配置表
            dic.Add("8103", "WAMS_MEASVIO_PARA");       //幅值越限监视信号定义信息表
            dic.Add("8104", "WAMS_PHASORVIO_PARA");     //相量越限监视信号定义信息表
            dic.Add("8105", "WAMS_SHORTCUT_PARA");      //故障监视信号定义信息表
            dic.Add("8106", "WAMS_DISTURB_PARA");       //扰动监视参数信息表
            dic.Add("8107", "WAMS_OPENPHASE_PARA");     //失步监视参数信息
            dic.Add("8108", "WAMS_DCSHUT_PARA");        //直流监视参数配置信息表
            dic.Add("8109", "WAMS_TRANS_TIMESET");      //WAMS对时配置
            dic.Add("8110", "WAMS_EVENT_MGR");      //wams实时事件表（减少历史数据查询）
            dic.Add("8112", "WAMS_DCMODU_PARA");        //直流调制监视参数信息表
            dic.Add("8113", "WAMS_DCEQUIP_CTRL");       //直流调制控制设备表
            dic.Add("8114", "WAMS_GENLINEDOWN_PARA");       //发电机联系线大量掉闸监视参数信息表
            dic.Add("8120", "WAMS_YC_OVER");        //遥测越限统计
            dic.Add("8121", "WAMS_OSC_REPORT");     //低频振荡报告
            dic.Add("8125", "WAMS_REPORT_PARA");        //基本参数定义
            dic.Add("8127", "WAMS_DIST_REPORT");        //分析报告
            dic.Add("8128", "WAMS_PARMCFGTBL");     //P类数据配置表
            dic.Add("8129", "WAMS_GENPARA");        //广域系统定值
            // Codes 8190 and 8191 are test tables and are inserted like any other entry. Their
            // names end in _TEST, which is the only marker a caller could use to filter them out
            // of dic.
            dic.Add("8190", "WAMS_RECV_ANALOG_TEST");       //为性能测试而临时建立的数据表
            dic.Add("8191", "WAMS_LINK_CONF_TEST");     //为性能测试而临时建立的数据表
            // The WAMS_ keys from 8200 onward come in short runs: 8200 to 8207, 8217 to 8223, 8230
            // to 8235, then 8238, 8240, 8243 to 8246, 8269 and 8271. The gaps between runs are not
            // added.
            dic.Add("8200", "WAMS_SECTION");        //广域系统分析断面信息
            dic.Add("8201", "WAMS_SECTION_FORM");       //广域系统分析断面定义信息
            dic.Add("8202", "WAMS_ANGLE_RELATION");     //广域系统分析主参考母线关系表
            dic.Add("8203", "WAMS_REF_ANGLEGROUP");     //广域系统分析参考相角组
            dic.Add("8204", "WAMS_REF_ANGLE");      //广域系统分析参考相角信息
            dic.Add("8205", "WAMS_VALUE_STATISTICS");       //广域系统装置越限统计
            dic.Add("8206", "WAMS_PFR_STATISTICS");     //广域系统PFR越限统计
            dic.Add("8207", "WAMS_SECTION_STATISTICS");     //广域系统断面越限统计
            dic.Add("8217", "WAMS_WMODEDEFINE");        //广域系统关键机电模式定义
            dic.Add("8218", "WAMS_WOPERATIONMODE");     //广域系统运行方式定义表
            dic.Add("8219", "WAMS_WEIGENVALUE");        //广域系统特征值
            dic.Add("8220", "WAMS_WEIGENVECTOR");       //广域系统特征向量
            dic.Add("8221", "WAMS_WOSCMATCHPARA");      //广域系统振荡匹配参数
            dic.Add("8222", "WAMS_WMODALCHARACOMP");        //广域系统模态特性比较
            dic.Add("8223", "WAMS_WOSCGEN");        //广域系统机电模式对应振荡源
            dic.Add("8230", "WAMS_DRAWCURVE");      //自定义曲线项目
            dic.Add("8231", "WAMS_CURVE_PROJ");     //自定义曲线项目
            dic.Add("8232", "WAMS_CURVE_GROUP");        //广域系统自定义曲线分组信息
            dic.Add("8233", "WAMS_CURVE_PAGE");     //广域系统自定义曲线页面信息
            dic.Add("8234", "WAMS_CURVE_PIC");      //广域系统曲线图形界面信息
            dic.Add("8235", "WAMS_CURVE_DATA");     //广域系统曲线数据
            dic.Add("8238", "WAMS_MEAS_TO_FIELD");      //wams广域测量量纲换算信息
            dic.Add("8240", "WAMS_ANGDIFF_RESULT");        //广域系统两机支路相电角差合格率统计结果表
            dic.Add("8243", "WAMS_OSC_RECENT_ALARM");       //相量低频振荡告警最近一次告警表，界面监视用
            dic.Add("8244", "WAMS_DAMP_FREQ_DIST_TODAY");       //当天阻尼振荡频率次数值
            dic.Add("8245", "WAMS_EXTREMUM_TODAY");     //当天极值统计
            dic.Add("8246", "WAMS_PHASOR_TODAY");       //当天相量统计.（频率，相角，电压）
            dic.Add("8269", "WAMS_RECTIFIERINVERTER");      //直流换流站
            dic.Add("8271", "WAMS_SUBSTATION");     //WAMS厂站定义
            // Code 8945 is the only key between 8271 and 9700.
            dic.Add("8945", "OPERATION_CONF");      //操作工具APP配置表
            // The 9700 to 9729 block holds ten families of three keys, always in the order _CYCLE,
            // _EVENT, _MANUAL. For the k-th family, counting from 0, the _CYCLE key is 9700 + 3k,
            // the _EVENT key is one higher and the _MANUAL key is two higher. SCCOUT is the sixth
            // family (k = 5), so its keys are 9715, 9716 and 9717, which match the entries.
            dic.Add("9700", "STOUT_CYCLE");     //暂稳结果循环播报配置
            dic.Add("9701", "STOUT_EVENT");     //暂稳结果事件触发播报配置
            dic.Add("9702", "STOUT_MANUAL");        //暂稳结果手动播报配置
            dic.Add("9703", "VSOUT_CYCLE");     //暂压结果循环播报配置
            dic.Add("9704", "VSOUT_EVENT");     //暂压结果事件触发播报配置
            dic.Add("9705", "VSOUT_MANUAL");        //暂压结果手动播报配置
            dic.Add("9706", "SSTOUT_CYCLE");        //暂稳预控结果循环播报配置
            dic.Add("9707", "SSTOUT_EVENT");        //暂稳预控结果事件触发播报配置
            dic.Add("9708", "SSTOUT_MANUAL");       //暂稳预控结果手动播报配置
            dic.Add("9709", "SAOUT_CYCLE");     //暂稳控制结果循环播报配置
            dic.Add("9710", "SAOUT_EVENT");     //暂稳控制结果事件触发播报配置
            dic.Add("9711", "SAOUT_MANUAL");        //暂稳控制结果手动播报配置
            dic.Add("9712", "SAOUT_OVER_CYCLE");        //暂稳负载率越限表
            dic.Add("9713", "SAOUT_OVER_EVENT");        //暂稳控制负载率越限表
            dic.Add("9714", "SAOUT_OVER_MANUAL");       //暂稳控制负载率越限表
            dic.Add("9715", "SCCOUT_CYCLE");        //静稳结果循环播报配置
            dic.Add("9716", "SCCOUT_EVENT");        //静稳结果事件触发播报配置
            dic.Add("9717", "SCCOUT_MANUAL");       //静稳结果手动播报配置
            dic.Add("9718", "TTCOUTPUT_CYCLE");     //静稳控制结果循环播报配置
            dic.Add("9719", "TTCOUTPUT_EVENT");     //静稳控制结果事件触发播报配置
            dic.Add("9720", "TTCOUTPUT_MANUAL");        //静稳控制结果手动播报配置
            dic.Add("9721", "RESCHEDULINGGENERATION_CYCLE");        //静态安全分析断面载流方式配置
            dic.Add("9722", "RESCHEDULINGGENERATION_EVENT");        //静态安全分析断面载流事件配置
            dic.Add("9723", "RESCHEDULINGGENERATION_MANUAL");       //静态安全分析断面载流手动配置
            dic.Add("9724", "RESCHEDULINGLOAD_CYCLE");      //静态安全稳定再调度负荷方式配置
            dic.Add("9725", "RESCHEDULINGLOAD_EVENT");      //静态安全稳定再调度负荷事件配置
            dic.Add("9726", "RESCHEDULINGLOAD_MANUAL");     //静态安全稳定再调度负荷手动配置
            dic.Add("9727", "SENSITIVITY_CYCLE");       //断面灵敏度定期查询配置文件
            dic.Add("9728", "SENSITIVITY_EVENT");       //断面灵敏度事件查询配置文件
            dic.Add("9729", "SENSITIVITY_MANUAL");      //断面灵敏度手动查询配置文件
            // The DSA_ entries break the three-key pattern. DSA_RESULT_CYCLE is 9733 and
            // DSA_RESULT_EVENT is 9734, but DSA_RESULT_MANUAL is 9739. COMBINLOG_REALTIME,
            // COMBINLOG_HISTORY and HOST sit at 9736 to 9738 between them. Codes 9735 and 9746 are
            // not added.
            dic.Add("9730", "DSA_RESULT_STATUS");       //调度员动态安全分析节点开关状态表
            dic.Add("9731", "DSA_START_TIME");      //结果生成时间
            dic.Add("9732", "DSA_MONITOR");     //动态分析计算结果监视信息表
            dic.Add("9733", "DSA_RESULT_CYCLE");        //动态分析报警功设置
            dic.Add("9734", "DSA_RESULT_EVENT");        //动态分析报警事设置
            dic.Add("9736", "COMBINLOG_REALTIME");      //组态刻度表
            dic.Add("9737", "COMBINLOG_HISTORY");       //组态刻度表
            dic.Add("9738", "HOST");
            dic.Add("9739", "DSA_RESULT_MANUAL");       //动态分析报警手设置
            dic.Add("9740", "FLOWCHART_DSA");
            dic.Add("9741", "DSA_SST_CURVE");
            dic.Add("9742", "DSA_DAY_CURVE");       //暂态曲线设置表
            dic.Add("9743", "DSA_NODESTATUS");      //DSA挑选
            dic.Add("9744", "DSA_UNRELIST");
            dic.Add("9745", "DSA_FAULTNODE");
            dic.Add("9747", "DSA_MOSTFAULTTASK");
            dic.Add("9748", "DSA_MOSTFAULTNODE");
            dic.Add("9749", "DSA_TASKNODE");        //动态分析稳定预警装置开关状态表
            dic.Add("9750", "DSA_TASKPER");
            dic.Add("9751", "DSA_RANK1NODESTATUS");
            dic.Add("9752", "DSA_SENNODESTATUS");
            dic.Add("9753", "DSA_TTCNODESTATUS");
            dic.Add("9754", "DSA_RUNPER");
            // The three-key pattern resumes at 9755 with PADJUSTCTRL and runs through 9769 for
            // SSOUT. RECORD at 9770 then shifts the pattern by one. From VSOUTSENS onward the
            // _CYCLE keys are 9771, 9774 and 9777 instead of the values the earlier spacing would
            // give.
            dic.Add("9755", "PADJUSTCTRL_CYCLE");
            dic.Add("9756", "PADJUSTCTRL_EVENT");
            dic.Add("9757", "PADJUSTCTRL_MANUAL");
            dic.Add("9758", "PADJUSTUN_CYCLE");
            dic.Add("9759", "PADJUSTUN_EVENT");     //暂态曲线
            dic.Add("9760", "PADJUSTUN_MANUAL");
            dic.Add("9761", "PADJUSTLMD_CYCLE");
            dic.Add("9762", "PADJUSTLMD_EVENT");
            dic.Add("9763", "PADJUSTLMD_MAUAL");        //静态安全分析报警-线路重载、潮流越限等
            dic.Add("9764", "PADJUST1UN_CYCLE");
            dic.Add("9765", "PADJUST1UN_EVENT");
            dic.Add("9766", "PADJUST1UN_MANUAL");
            dic.Add("9767", "SSOUT_CYCLE");
            dic.Add("9768", "SSOUT_EVENT");
            dic.Add("9769", "SSOUT_MANUAL");
            dic.Add("9770", "RECORD");
            dic.Add("9771", "VSOUTSENS_CYCLE");
            dic.Add("9772", "VSOUTSENS_EVENT");
            dic.Add("9773", "VSOUTSENS_MANUAL");        //静态电压薄弱环节原因分析完整性
            dic.Add("9774", "VSADJUST_CYCLE");
            dic.Add("9775", "VSADJUST_EVENT");
            dic.Add("9776", "VSADJUST_MANUAL");     //静态电压稳定合理预控完整性
            dic.Add("9777", "SCCADJUST_CYCLE");
            dic.Add("9778", "SCCADJUST_EVENT");
            dic.Add("9779", "SCCADJUST_MANUAL");        //静态安全薄弱环节原因分析完整性
            // The block from 9780 to 9853 mixes VIS_ result names, more _CYCLE/_EVENT/_MANUAL
            // triples and DTA_ names, and skips 9847. VIS_ names reuse suffixes from earlier
            // entries, for example VIS_TTCOUTPUT at 9805 and TTCOUTPUT at 9783, with no fixed key
            // offset between them.
            dic.Add("9780", "FLOWCHART_DSA_BAK");       //流程图数据表（备份）
            dic.Add("9781", "BASICANALYSIS");       //基本信息
            dic.Add("9782", "DATA_ERROR_TOTAL");        //数据反送与碰实采
            dic.Add("9783", "TTCOUTPUT");       //可用输电能力输出结果表
            dic.Add("9784", "BA_ADJUST");       //主备调整表
            dic.Add("9785", "PRO_COMPUTE");
            dic.Add("9786", "VIS_FLOWCHART_DSA");       //流程图数据表
            dic.Add("9787", "VIS_FLOWCHART_DSA_BACKUP");        //流程图数据表（备份）
            dic.Add("9788", "VIS_SCC_CYCLE");       //静稳阵列窗口
            dic.Add("9789", "VIS_STOUT_CURVE");     //暂态曲线
            dic.Add("9790", "VIS_FAULT");
            dic.Add("9791", "VIS_FAULT_TABLE");     //静态安全分析故障大表
            dic.Add("9792", "TEST_ZWH");
            dic.Add("9793", "VIS_MAIN_TABLE");      //安全分析主表
            dic.Add("9794", "VIS_CURVE");       //暂态曲线
            dic.Add("9795", "VIS_TREND");       //短期暂态安全稳定超限预警
            dic.Add("9796", "VIS_SCCOUT_LAST");     //静态安全分析断面载流
            dic.Add("9797", "VIS_STOUT_THIRDCURVE");        //三相短路曲线表
            dic.Add("9798", "VIS_PADJUST1UN");      //短期暂态安全稳定优化调度
            dic.Add("9799", "VIS_STOUT");       //静态安全分析暂态稳定结果
            dic.Add("9800", "VIS_VSOUT");       //静态安全分析静态电压稳定结果
            dic.Add("9801", "VIS_SSTOUT");      //静态安全分析暂态稳定预控结果
            dic.Add("9802", "VIS_SAOUT");       //静态安全分析暂态稳定控制结果
            dic.Add("9803", "VIS_SAOUT_OVER");      //静态安全分析负载率越限
            dic.Add("9804", "VIS_SCCOUT");      //静态安全分析静态安全稳定结果
            dic.Add("9805", "VIS_TTCOUTPUT");       //静态安全分析断面载流
            dic.Add("9806", "VIS_RESCHEDULINGLOAD");        //静态安全分析静态安全再调度
            dic.Add("9807", "VIS_DSA_MONITOR");     //动态暂态分析计算结果监视信息
            dic.Add("9808", "VIS_SENSITIVITY");     //断面灵敏度窗口
            dic.Add("9809", "VIS_SAOUT_OVER_BEYOND");       //负载率越限告警
            dic.Add("9810", "VIS_SAOUT_OVER_LOAD");     //负载率越限通用窗口
            dic.Add("9811", "VIS_DSA_RESULT");      //调度员动态安全分析
            dic.Add("9812", "VIS_RESCHEDULINGGENERATION");      //再调度调整
            dic.Add("9813", "VIS_VSADJUST");        //静态电压合理预控
            dic.Add("9814", "VIS_VSOUTSENS");       //静态电压薄弱环节分析
            dic.Add("9815", "VIS_PADJUSTLMD");      //静态安全优化调度胶囊
            dic.Add("9816", "VIS_PADJUSTUN");       //静态安全优化调度
            dic.Add("9817", "VIS_PADJUSTCTRL");     //静态安全优化调度智能提示
            dic.Add("9818", "VIS_SCCSENSE");        //静态安全薄弱环节分析
            dic.Add("9819", "VIS_SCCADJUST");       //静态安全合理预控
            dic.Add("9820", "VIS_TTCOUTPUT_THIRDCURVE");        //三相短路曲线
            dic.Add("9821", "VSRESTORE_CYCLE");     //静态电压零换顶点配置文件
            dic.Add("9822", "VSRESTORE_EVENT");     //静态电压零换顶点（事件）配置文件
            dic.Add("9823", "VSRESTORE_MANUAL");        //静态电压零换顶点（手动）配置文件
            dic.Add("9824", "VIS_VSRESTORE");       //静态电压零换顶点配置文件
            dic.Add("9825", "VIS_DSA_DAY_CURVE");       //暂态曲线设置
            dic.Add("9826", "VIS_TTCOUTPUT_BAKE");       //可用输电能力
            dic.Add("9827", "VIS_SAOUT_BAKE");       //暂稳控制结果(为画图备用)
            dic.Add("9828", "VIS_PV_CURVE");       //PV曲线
            dic.Add("9829", "VIS_VS_VME1");
            dic.Add("9830", "VIS_NEWTTCOUTPUT");
            dic.Add("9831", "VIS_MAIN_TABLE_EVENT");
            dic.Add("9832", "SCCSENSE_CYCLE");
            dic.Add("9833", "SCCSENSE_EVENT");      //静稳薄弱环节
            dic.Add("9834", "SCCSENSE_MANUAL");
            dic.Add("9835", "DTA_SCSINFO");
            dic.Add("9836", "DTA_DAYSCS_INFO");
            dic.Add("9837", "DTA_DAYSCS_INFO_AREA");
            dic.Add("9838", "DTA_CALPERC");
            dic.Add("9839", "DTA_CALTASK");
            dic.Add("9840", "DTA_DATAMODEL");
            dic.Add("9841", "DTA_LFRESULTINFO");
            dic.Add("9842", "DTA_CALCINFO");
            dic.Add("9843", "DTA_PLANIMPINFO");
            dic.Add("9844", "DTA_CURVE_INFO");
            dic.Add("9845", "DTA_CURVE");       //静态安全，电压薄弱环节
            dic.Add("9846", "DTA_LF_PLAN_DIFF");
            dic.Add("9848", "DTA_PLANCHECKDATA");
            dic.Add("9849", "DTA_PLANCHECKPERCENT");
            dic.Add("9850", "DTA_ADJUSTUN");
            dic.Add("9851", "DTA_ADJUSTCTRL");
            dic.Add("9852", "DTA_OVERJUST_DESC");
            dic.Add("9853", "DTA_DAYSCS_PLANUPD");
            // The HUAZHONG_VIS_* names fill 9889 to 9919 without gaps. They reuse VIS_ suffixes,
            // but with no fixed distance. VIS_STOUT is 9799, HUAZHONG_VIS_STOUT is 9890 and
            // HUABEI_VIS_STOUT is 9920, so each regional name must be looked up by its own key.
            dic.Add("9889", "HUAZHONG_VIS_FLOWCHART_DSA");      //华中流程图数据表
            dic.Add("9890", "HUAZHONG_VIS_STOUT");
            dic.Add("9891", "HUAZHONG_VIS_SAOUT");
            dic.Add("9892", "HUAZHONG_VIS_SAOUT_OVER");
            dic.Add("9893", "HUAZHONG_VIS_SCCOUT");
            dic.Add("9894", "HUAZHONG_VIS_TTCOUTPUT");
            dic.Add("9895", "HUAZHONG_VIS_SSTOUT");
            dic.Add("9896", "HUAZHONG_VIS_VSOUTSENS");
            dic.Add("9897", "HUAZHONG_VIS_MAIN_TABLE");
            dic.Add("9898", "HUAZHONG_VIS_VSOUT");
            dic.Add("9899", "HUAZHONG_VIS_SENSITIVITY");
            dic.Add("9900", "HUAZHONG_VIS_SAOUT_BAKE");
            dic.Add("9901", "HUAZHONG_VIS_PADJUSTCTRL");
            dic.Add("9902", "HUAZHONG_VIS_PADJUSTUN");
            dic.Add("9903", "HUAZHONG_VIS_PADJUSTLMD");
            dic.Add("9904", "HUAZHONG_VIS_PADJUST1UN");
            dic.Add("9905", "HUAZHONG_VIS_SCCSENSE");
            dic.Add("9906", "HUAZHONG_VIS_SCCADJUST");
            dic.Add("9907", "HUAZHONG_VIS_STOUT_CURVE");
            dic.Add("9908", "HUAZHONG_VIS_PV_CURVE");
            dic.Add("9909", "HUAZHONG_VIS_VS_VME1");
            dic.Add("9910", "HUAZHONG_VIS_DSA_DAY_CURVE");
            dic.Add("9911", "HUAZHONG_VIS_SCCOUT_CURVE");
            dic.Add("9912", "HUAZHONG_VIS_RESCHEDULINGLOAD");
            dic.Add("9913", "HUAZHONG_VIS_GENERATION");
            dic.Add("9914", "HUAZHONG_VIS_VSADJUST");
            dic.Add("9915", "HUAZHONG_VIS_VSRESTORE");
            dic.Add("9916", "HUAZHONG_VIS_CURVE");
            dic.Add("9917", "HUAZHONG_VIS_TREND");
            dic.Add("9918", "HUAZHONG_VIS_DSA_RESULT");
            dic.Add("9919", "HUAZHONG_VIS_TTCOUTPUT_BAKE");
            // The HUABEI_VIS_* names fill 9920 to 9939 without gaps. Their order differs from the
            // HUAZHONG_ block, so a position within one block does not give the matching key in
            // the other.
            dic.Add("9920", "HUABEI_VIS_STOUT");        //华北
            dic.Add("9921", "HUABEI_VIS_SAOUT");
            dic.Add("9922", "HUABEI_VIS_SAOUT_OVER");
            dic.Add("9923", "HUABEI_VIS_SCCOUT");
            dic.Add("9924", "HUABEI_VIS_TTCOUTPUT");
            dic.Add("9925", "HUABEI_VIS_SSTOUT");
            dic.Add("9926", "HUABEI_VIS_VSOUTSENS");
            dic.Add("9927", "HUABEI_VIS_MAIN_TABLE");
            dic.Add("9928", "HUABEI_VIS_VSOUT");
            dic.Add("9929", "HUABEI_VIS_STOUT_CURVE");
            dic.Add("9930", "HUABEI_VIS_DSA_DAY_CURVE");
            dic.Add("9931", "HUABEI_VIS_SCCOUT_CURVE");
            dic.Add("9932", "HUABEI_VIS_SSOUT");
            dic.Add("9933", "HUABEI_VIS_FLOWCHART_DSA");
            dic.Add("9934", "HUABEI_VIS_TREND");
            dic.Add("9935", "HUABEI_VIS_CURVE");
            dic.Add("9936", "HUABEI_VIS_DSA_RESULT");
            dic.Add("9937", "HUABEI_VIS_TTCOUTPUT_BAKE");
            dic.Add("9938", "HUABEI_VIS_PV_CURVE");
            dic.Add("9939", "HUABEI_VIS_DATA_ERROR_TOTAL");
            // From 9940 to 9999 the keys are sparse, with PSASP_ and PDSA_ names spread across
            // runs and many codes skipped. Any loop over this span should use TryGetValue.
            dic.Add("9940", "DSA_TTC_RESULT");      //跳过库
            dic.Add("9943", "PSASP_VS_STATIC");
            dic.Add("9944", "PSASP_SCC_STATIC");
            dic.Add("9945", "PSASP_SST_STATIC");
            dic.Add("9950", "PSASP_DATASEND_LSTENER");
            dic.Add("9951", "PSASP_IMPORT_INFO");
            dic.Add("9953", "PSASP_SA_TEST");
            dic.Add("9954", "PSASP_ST_TEST");
            dic.Add("9955", "PSASP_TTC_TEST");
            dic.Add("9956", "PSASP_STATIC_STATUS");
            dic.Add("9957", "PSASP_PROC_LISTENER");
            dic.Add("9960", "PSASP_NFTRANS_STATUS_DSA");
            dic.Add("9961", "PSASP_NFTRAS_STATUS_DSA2");
            dic.Add("9962", "VIS_DSA_DAY_CURVE_BAK");
            dic.Add("9963", "PSASP_TTC_TEST2");
            dic.Add("9972", "PDSA_SA_STATIC3");
            dic.Add("9974", "PDSA_VS_STATIC3");
            dic.Add("9975", "PDSA_SCC_STATIC3");
            dic.Add("9976", "PDSA_SST_STATIC3");
            dic.Add("9977", "PDSA_TTC_STATIC3");
            dic.Add("9978", "PDSA_IMPORT_INFO3");
            dic.Add("9979", "PDSA_STATIC_STATUS3");
            dic.Add("9981", "SCSSTATECHECK");
            dic.Add("9983", "PSASP_SA_STATIC_CURVE");
            dic.Add("9984", "PSASP_ST_STATIC_CURVE");
            dic.Add("9985", "PSASP_VS_STATIC_CURVE");
            dic.Add("9986", "PSASP_SCC_STATIC_CURVE");
            dic.Add("9987", "PSASP_SST_STATIC_CURVE");
            dic.Add("9988", "PSASP_TTC_STATIC_CURVE");
            dic.Add("9992", "PSASP_ST_STATIC_4");
            dic.Add("9993", "DSA_TTC_GEAR");
            dic.Add("9994", "FAULTPOLICY");
            dic.Add("9997", "TESTDSADJ");
            dic.Add("9999", "VS_QUXIAN");
            // Every code from 10000 through 10010 is present. These are the first five-digit keys.
            // With ordinal string sorting, "10000" sorts before "2", so numeric order requires
            // parsing the keys.
            dic.Add("10000", "H");
            dic.Add("10001", "VOLTAGE_DEPARTURE");
            dic.Add("10002", "OVER_LOAD_TIME");
            dic.Add("10003", "LINE_POWER_FACTOR");
            dic.Add("10004", "DYNAMO_TURN_STANDBY");
            dic.Add("10005", "GEN_INIACEPAVE");
            dic.Add("10006", "FAULT_GENTOTAL_ENERGY");
            dic.Add("10007", "FAULT_SYSTEM_INDEX");
            dic.Add("10008", "FACILITY_LOAD_RATE");
            dic.Add("10009", "JLXFZL");
            dic.Add("10010", "DSA_QSFX");
            // The HYDRO_ names fill 11400 to 11416, then 11420, 11425 and 11430. The trailing
            // comments on 11413 and 11414 mention further table names, but those names are not
            // added to dic. Only the HYDRO_CURVED and HYDRO_AD strings exist as values.
            dic.Add("11400", "HYDRO_BASIN");        //水电定义流域
            dic.Add("11401", "HYDRO_RIVER");        //水电定义径流域
            dic.Add("11402", "HYDRO_RESERVOIR");        //水电定义水库
            dic.Add("11403", "HYDRO_RELEASE_INFRASTRUCTURE");       //水电定义卡口
            dic.Add("11404", "HYDRO_MEASANALOG");       //水电定义测量信息
            dic.Add("11405", "HYDRO_CALC");     //水电定义计算
            dic.Add("11406", "HYDRO_INFLOW_FORECAST");      //水电定义来水预报
            dic.Add("11407", "HYDRO_WEATHER_FORECAST");     //水电定义气象预报
            dic.Add("11408", "HYDRO_PLANT");        //水电定义厂站
            dic.Add("11409", "HYDRO_GENERATOR");        //水电定义机组
            dic.Add("11410", "HYDRO_CURVETYPE");        //数据曲线类型表
            dic.Add("11411", "HYDRO_ELEMENTS");     //挂接元素描述信息表
            dic.Add("11412", "HYDRO_CURVE");        //数据曲线实例描述表
            dic.Add("11413", "HYDRO_CURVED");       //CURVE_{N}, N=10,15,...,90 or OWN_{CURVE_ID}
            dic.Add("11414", "HYDRO_AD");       //Data Table:CURVE_AD_{N}, N=10,15,...,90 and AD
            dic.Add("11415", "HYDRO_CALC_VALUE");       //水电计算结果值
            dic.Add("11416", "HYDRO_ALARM");        //水电越限报警
            dic.Add("11420", "HYDRO_RTDSP_RESULT");     //水电实时调峰
            dic.Add("11425", "HYDRO_PLANLOAD_RESULT");      //厂站负荷分解结果
            dic.Add("11430", "HYDRO_MID_FORCAST_RESULT");       //中长期预测结果
            // The 11600s are added as 11601 to 11608, 11610 to 11611 and 11620 to 11631. Codes
            // 11609 and 11612 to 11619 are not added.
            dic.Add("11601", "GENERATOR_TRANSFORMER");      //主变
            dic.Add("11602", "MUTUAL_INDUCTOR");        //电流电压互感器
            dic.Add("11603", "COUPLING_CAPACITOR");     //耦合电容器
            dic.Add("11604", "ARRESTER");       //避雷器
            dic.Add("11605", "POLE_TOWER");     //杆塔
            dic.Add("11606", "CABLE");      //电缆
            dic.Add("11607", "ELECTRICAL_INDUCTOR");        //电抗器
            dic.Add("11608", "CIRCUIT_BREAKER");        //断路器
            dic.Add("11610", "MONITOR_LIMIT_SETS");     //监测限值定义
            dic.Add("11611", "DEVICE_MONITOR_LIST");        //设备监测列表
            dic.Add("11620", "MEASPOINTII");        //监测开关量定义表
            dic.Add("11621", "MEASANALOGII");       //监测模拟量定义表
            dic.Add("11622", "OIL_SPECT_SIGNAL");       //油色谱信号定义表
            dic.Add("11623", "ISOLATE_SIGNAL");     //局部放电信号定义表
            dic.Add("11624", "LEAK_ELEC_SIGNAL");       //泄漏电流信号定义表
            dic.Add("11625", "LINE_WEATH_SIGNAL");      //输电线路气象信号定义表
            dic.Add("11626", "TOWER_LEAN_SIGNAL");      //杆塔倾斜信号定义表
            dic.Add("11627", "CABLE_PROT_SIGNAL");      //电缆护层信号定义表
            dic.Add("11628", "MON_DEV_RELATION");       //监测量设备关联表
            dic.Add("11629", "OMDA_MULTI_SOURCE");      //综合预警信号对应的设备信号表
            dic.Add("11630", "M_STAT_COM_RESULT");
            dic.Add("11631", "MON_FAULTSET_CONFIG");
            // The GLB block starts at 12000 with GLBECO_ names. Code 12009 is GLBTRA_TIELINE
            // inside that GLBECO_ run, and from 12010 GLBECO_, GLB_ and GLBCHK_ names alternate.
            // Codes 12021, 12023 and 12024 are skipped in this stretch.
            dic.Add("12000", "GLBECO_GROUP");       //加载日计划电厂组电厂定义表
            dic.Add("12001", "GLBECO_PARTICIPANT");     //加载日计划参与者定义表
            dic.Add("12002", "GLBECO_PHYUNIT");     //加载日计划机组定义表
            dic.Add("12003", "GLBECO_LOAD");        //加载日计划负荷配置表
            dic.Add("12004", "GLBECO_BIDUNIT");     //加载日计划竞价单元表
            dic.Add("12005", "GLBECO_GNGROUP");     //加载日计划机组组定义表
            dic.Add("12006", "GLBECO_COSTCURVE");       //加载日计划机组费用饿成本曲线表
            dic.Add("12007", "GLBECO_BIDUNITMAP");      //加载日计划竞价单元映射表
            dic.Add("12008", "GLBECO_GNGROUPMAP");      //加载日计划机组组映射表
            dic.Add("12009", "GLBTRA_TIELINE");     //加载日计划联络线关系表
            dic.Add("12010", "GLBECO_PARAMREG");        //电力交易-交易配置-
            dic.Add("12011", "GLBECO_PARAMVALUE");       //电力交易-交易配置-机组预估参数
            dic.Add("12012", "GLBECO_PHYUNITPARAM");        //电力交易-交易配置-机组参数
            dic.Add("12013", "GLBECO_LD_COSTCURVE");        //电力交易-交易配置-负荷电价
            dic.Add("12014", "GLBECO_POS_DEFINE");      //电力交易-机情分析-电厂定义
            dic.Add("12015", "GLBECO_POS_VALUE");       //电力交易-机情分析-电厂定义
            dic.Add("12016", "GLBECO_POS_RATIO");       //电力交易-机情分析-电厂定义
            dic.Add("12017", "GLBECO_CC_DEFINE");       //电力交易-机情分析-转移分析
            dic.Add("12018", "GLBECO_CC_MOVE_DEFINE");       //电力交易-机情分析-转移分析
            dic.Add("12019", "GLB_UCCURVE_REG");        //电力交易-机情分析-转移分析
            dic.Add("12020", "GLB_UCLINE_DETAIL");      //电力交易-机情分析-转移分析
            dic.Add("12022", "GLBECO_ACTUAL_MODIFY");       //实际成交修正表
            dic.Add("12025", "GLBCHK_RECORD_INFO");     //监视日志
            dic.Add("12026", "GLBCHK_RULE_DEF");        //发电安全校核方式表
            dic.Add("12027", "GLBCHK_RULE_CASE_DEF");       //发电安全校核方式表
            dic.Add("12028", "GLBCHK_RULE_CASE_MAP");       //发电安全校核方式表
            dic.Add("12029", "GLBCHK_LOG_INFO");        //发电安全校核日志
            dic.Add("12030", "GLBCHK_LOG_DETAIL_INFO");     //发电安全校核日志
            dic.Add("12031", "GLBCHK_DATA_DECLINE");        //电力平衡和发电安全校核
            dic.Add("12032", "GLBCHK_OPEN_STATUS");     //系统是否已关机信息表
            dic.Add("12033", "GLBCHK_DATA_STATUS");     //电力平衡和发电安全校核
            dic.Add("12034", "GLBCHK_DATA_STATUS_HIS");
            dic.Add("12035", "GLBCHK_DATA_INFO");       //电力平衡和发电安全校核
            dic.Add("12036", "GLBCHK_ATTEN_AREA");      //电力平衡和发电安全校核
            dic.Add("12037", "GLBCHK_DATA_CONF");       //日平衡检查数据配置表
            dic.Add("12038", "GLBCHK_RULE_DEF_TMP");        //临时方式表
            dic.Add("12039", "GLB_PRD_CONFIG");     //潮流下发配置表
            dic.Add("12047", "GLBCHK_BUSLF_OBJECT");        //潮流判据查询
            // Codes 12070 to 12080 and 12083 to 12085 form two short runs. GLBSEC_REGION_* at
            // 12077 to 12080 has a mirror at 12577 to 12580 in the CAS block, but the fourth entry
            // differs: 12080 ends in SCHEMA and 12580 ends in LIMIT.
            dic.Add("12070", "GLBTRA_MONITORELEMENT");      //加载日计划监视元件关系表
            dic.Add("12071", "GLBTRA_INTERFACE");       //加载日计划日前机组日内负荷偏差比率
            dic.Add("12072", "GLBTRA_INTERFACEMAP");        //加载日计划日前机组日内负荷偏差比率
            dic.Add("12073", "GLBTRA_DSCANFAULT");      //加载日计划日前机组日内负荷偏差比率
            dic.Add("12074", "GLBTRA_DSCANFAULTDETAIL");        //加载日计划日前日内加载
            dic.Add("12075", "GLBTRA_SSCANFAULT");      //加载日计划日前日内加载
            dic.Add("12076", "GLBTRA_SSCANFAULTDETAIL");        //加载日计划日前日内加载
            dic.Add("12077", "GLBSEC_REGION_DEFINE");        //省内计划
            dic.Add("12078", "GLBSEC_REGION_DETAIL");         //省内计划
            dic.Add("12079", "GLBSEC_REGION_GNMAP");         //省内计划
            dic.Add("12080", "GLBSEC_REGION_SCHEMA");         //省内计划
            dic.Add("12083", "PLAN_PLANT");     //发电计划电厂定义
            dic.Add("12084", "PLAN_ELEMENT");       //发电计划元件定义
            dic.Add("12085", "PLAN_UNIT");      //发电计划机组定义
            // Every code from 12100 through 12143 is present, all with GLBTRA_ names. Many of them
            // have a CASTRA_ twin exactly 500 higher. For example, GLBTRA_LF is 12100 and
            // CASTRA_LF is 12600, and GLBTRA_INITMW is 12121 and CASTRA_INITMW is 12621.
            dic.Add("12100", "GLBTRA_LF");      //潮流排序
            dic.Add("12101", "GLBTRA_BUSLF");       //潮流排序
            dic.Add("12102", "GLBTRA_TIELINETRANS");        //加载日计划联络线关系表
            dic.Add("12103", "GLBTRA_TIELINETRANSDETAIL");      //加载日计划联络线关系表（详细）
            dic.Add("12104", "GLBTRA_TIELINESCHEDULE");     //联络线计划
            dic.Add("12105", "GLBTRA_TLSCHEDULEDETAIL");        //联络线计划(详细)
            dic.Add("12106", "GLBTRA_OSSCHEDULE");      //加载日计划离线联络线安排
            dic.Add("12107", "GLBTRA_OSARCHIVE");       //加载日计划离线联络线安排明细
            dic.Add("12108", "GLBTRA_OPERATIONSCHEDULE");       //加载日计划机组开关停机状态安排
            dic.Add("12109", "GLBTRA_FIXEDSCHEDULE");       //加载日计划定出力安排
            dic.Add("12110", "GLBTRA_DERATE");      //加载日计划机组降出力安排
            dic.Add("12111", "GLBTRA_FIXEDRSV");        //加载日计划定出力券市场辅助服务
            dic.Add("12112", "GLBTRA_FIXEDPLANTSCHEDULE");      //加载日计划厂级定出力
            dic.Add("12113", "GLBTRA_GNGROUPMWCONT");       //加载日计划机组组出力
            dic.Add("12114", "GLBTRA_GNGROUPGNNUM");      //加载日计划机组组机组开机台数
            dic.Add("12115", "GLBTRA_GNGROUPENGCONT");      //加载日计划机组组能耗
            dic.Add("12116", "GLBTRA_GNGROUPPOLUTIONCONT");     //加载日计划机组组污染
            dic.Add("12117", "GLBTRA_GNENGCONT");       //加载日计划机组组能耗
            dic.Add("12118", "GLBTRA_GNPOLUTIONCONT");      //加载日计划机组污染
            dic.Add("12119", "GLBTRA_PARTICIPANTENGCONT");      //加载日计划电厂组能耗
            dic.Add("12120", "GLBTRA_PARTPOLUTIONCONT");        //加载日计划电厂组污染
            dic.Add("12121", "GLBTRA_INITMW");      //加载日计划机组日前初始出力
            dic.Add("12122", "GLBTRA_DAHEADENGBIDINFO");        //加载日计划机组日前能量竞价信息
            dic.Add("12123", "GLBTRA_DAHEADENGBIDITEM");        //加载日计划机组日前能量竞价条目
            dic.Add("12124", "GLBTRA_DAHEADAUXBIDINFO");        //加载日计划机组日前辅助服务竞价信息
            dic.Add("12125", "GLBTRA_DAHEADAUXBIDITEM");        //加载日计划机组日前辅助服务竞价条目
            dic.Add("12126", "GLBTRA_TTENGBIDINFO");        //加载日计划机组日内能量竞价信息
            dic.Add("12127", "GLBTRA_RTENGBIDITEM");        //加载日计划机组日内能量竞价条目
            dic.Add("12128", "GLBTRA_PRESCHEDULE");     //加载日计划联络线预安排计划
            dic.Add("12129", "GLBTRA_CURSCHEDULE");     //加载日计划联络线实时计划
            dic.Add("12130", "GLBTRA_PARTISCHEDULE");       //加载日计划电厂顶峰/备用置换计划
            dic.Add("12131", "GLBTRA_GROUPSCHEDULE");       //加载日计划机组顶峰/备用置换计划
            dic.Add("12132", "GLBTRA_UNITSCHEDULE");        //加载日计划机组出力安排
            dic.Add("12133", "GLBTRA_DVSCHEDULE");      //加载日计划调剂厂站出力安排
            dic.Add("12134", "GLBTRA_RESERVEPARAM");        //加载日计划系统备用参数
            dic.Add("12135", "GLBTRA_UPREPORT_FACPLAN");        //计划申报上报结果电厂数据
            dic.Add("12136", "GLBTRA_UPREPORT_GENPLAN");        //计划申报上报结果机组数据
            dic.Add("12137", "GLBTRA_UPREPORT_AREAPLAN");       //计划申报上报结果分区数据
            dic.Add("12138", "GLBTRA_ML_LF");       //加载日计划日前负荷与月负荷曲线
            dic.Add("12139", "GLBTRA_UNITDAY_ENERGY");      //加载日计划机组日电量计划值及机组月完成值
            dic.Add("12140", "GLBTRA_PARTIDAY_ENERGY");     //加载日计划电厂日电量计划值及电厂月完成值
            dic.Add("12141", "GLBTRA_UNITMONTH_ENERGY");        //加载日计划机组月电量完成值
            dic.Add("12142", "GLBTRA_PARTIMONTH_ENERGY");       //加载日计划电厂月电量完成值
            dic.Add("12143", "GLBTRA_RESERVE_INFO");        //加载日计划备用信息
            // After 12143 the keys jump to 12150, 12155, 12162, 12168 and 12197. Each has a
            // CASTRA_ twin 500 higher except 12162 and 12168. Those two are not matched in the CAS
            // block, so adding 500 to them gives no key.
            dic.Add("12150", "GLBTRA_HALT_INFO");       //停机信息
            dic.Add("12155", "GLBTRA_INTRFCLIMIT");     //断面输送限额月度数据
            dic.Add("12162", "GLBTRA_RISKYPOINT");      //加载日计划系统薄弱环节分析明细
            dic.Add("12168", "GLBTRA_DC_PLAN");	        //直流计划
            dic.Add("12197", "GLBTRA_GENERAL_TIELINE");     //加载日计划大直流
            // The GLBTRA_ entries at 12200 to 12207 skip 12202. CASTRA_ twins sit exactly 500
            // higher at 12700 to 12707, with 12702 also skipped. CASTRA_TIMEPOINT at 12708 has no
            // GLBTRA_ counterpart, because 12208 is already used by GDTRA_LF_DB.
            dic.Add("12200", "GLBTRA_SCHEDULE");
            dic.Add("12201", "GLBTRA_DEVICES");
            dic.Add("12203", "GLBTRA_LF_DISPARA");
            dic.Add("12204", "GLBTRA_LNWD_GN");
            dic.Add("12205", "GLBTRA_LN_WD");
            dic.Add("12206", "GLBTRA_WD_INFO");
            dic.Add("12207", "GLBTRA_LOAD_AMPLE");
            // These regional families follow the same seven-name GDTRA_ order as the 6900s blocks.
            // The _DB family starts at 12208 and the _XB family at 12215. For example,
            // GDTRA_PRESCHEDULE_XB is 12215 plus 4, which is 12219, and the value at 12219
            // matches.
            dic.Add("12208", "GDTRA_LF_DB");        //东北省内调控对比负荷
            dic.Add("12209", "GDTRA_BUSLF_DB");     //东北省内调控对比母线负荷
            dic.Add("12210", "GDTRA_TIELINESCHEDULE_DB");       //东北省内调控对比联络线计划
            dic.Add("12211", "GDTRA_OSSCHEDULE_DB");        //东北省内调控对比开关计划
            dic.Add("12212", "GDTRA_PRESCHEDULE_DB");       //东北省内调控对比预安排计划
            dic.Add("12213", "GDTRA_INTERFACE_DB");     //东北省内调控对比接口关系表
            dic.Add("12214", "GDTRA_INTERFACEMAP_DB");      //东北省内调控对比接口映射关系表
            dic.Add("12215", "GDTRA_LF_XB");        //东北省内调控对比新负荷
            dic.Add("12216", "GDTRA_BUSLF_XB");     //东北省内调控对比新母线负荷
            dic.Add("12217", "GDTRA_TIELINESCHEDULE_XB");       //东北省内调控对比新联络线计划
            dic.Add("12218", "GDTRA_OSSCHEDULE_XB");        //东北省内调控对比新开关计划
            dic.Add("12219", "GDTRA_PRESCHEDULE_XB");       //东北省内调控对比新预安排计划
            dic.Add("12220", "GDTRA_INTERFACE_XB");     //东北省内调控对比新接口关系表
            dic.Add("12221", "GDTRA_INTERFACEMAP_XB");      //东北省内调控对比新接口映射关系表
            dic.Add("12222", "SCH_KAOHE_RESULT");      //计划考核对比结果表
            // GLBTRA_ codes 12250 to 12262 mostly have CASTRA_ twins at plus 500, for example
            // GLBTRA_SYSSCHEDULE at 12259 and CASTRA_SYSSCHEDULE at 12759. GLBTRA_SC_OVERLIMIT at
            // 12260 and GLBTRA_TIELINE_DEFINE at 12262 have no CAS twin, and 12760 and 12762 are
            // not added.
            dic.Add("12250", "GLBTRA_PLANTENERGYPLAN");     //电厂能量计划
            dic.Add("12251", "GLBTRA_PLANTENERGYFINISHED");     //电厂能量计划完成结果
            dic.Add("12252", "GLBTRA_MONTH_OUTAGE");        //机组停运计划
            dic.Add("12253", "GLBTRA_MONTH_OPERATION");     //机组试运计划
            dic.Add("12254", "GLBTRA_UNIT_RUN_STAT");       //机组运行统计表
            dic.Add("12255", "GLBTRA_PARTI_RUN_STAT");       //电厂运行统计表
            dic.Add("12256", "GLBTRA_GROUP_RUN_STAT");       //机组组运行统计表
            dic.Add("12257", "GLBTRA_DV_RUN_STAT");       //调剂电厂运行统计表
            dic.Add("12258", "GLBTRA_STAT");       //各状态（机组检修、有功限制、计划停运）
            dic.Add("12259", "GLBTRA_SYSSCHEDULE");       //时点计划
            dic.Add("12260", "GLBTRA_SC_OVERLIMIT");       //安稳断面超限信息
            dic.Add("12261", "GLBTRA_DEVICE_STATUS");       //设备状态事前预判告警信息
            dic.Add("12262", "GLBTRA_TIELINE_DEFINE");       //联络线种类定义
            dic.Add("12268", "CHECK_ERROR_DETAIL_INFO");        //白环上误差分析
            // SCHEDULE_GUNIT_FLAG at 6987 has regional variants at 12270 to 12274, suffixed _XB,
            // _DB, _HD, _HZ and _HB. The suffix order here is not the same as the order of the
            // regional GDTRA_ families. A suffix therefore cannot be mapped to a key by position.
            dic.Add("12270", "SCHEDULE_GUNIT_FLAG_XB");        //系备机组标记表
            dic.Add("12271", "SCHEDULE_GUNIT_FLAG_DB");        //系备机组标记表
            dic.Add("12272", "SCHEDULE_GUNIT_FLAG_HD");        //系备机组标记表
            dic.Add("12273", "SCHEDULE_GUNIT_FLAG_HZ");        //系备机组标记表
            dic.Add("12274", "SCHEDULE_GUNIT_FLAG_HB");        //系备机组标记表
            // The _HD family starts at 12275, _HB at 12282 and _HZ at 12289, each with seven names
            // in the usual order. For example, GDTRA_INTERFACE_HB is 12282 plus 5, which is 12287,
            // and GDTRA_INTERFACEMAP_HZ is 12289 plus 6, which is 12295. The stored values at
            // those keys match.
            dic.Add("12275", "GDTRA_LF_HD");        //潮流排序
            dic.Add("12276", "GDTRA_BUSLF_HD");     //潮流排序
            dic.Add("12277", "GDTRA_TIELINESCHEDULE_HD");       //潮流排序
            dic.Add("12278", "GDTRA_OSSCHEDULE_HD");        //潮流排序
            dic.Add("12279", "GDTRA_PRESCHEDULE_HD");       //潮流排序
            dic.Add("12280", "GDTRA_INTERFACE_HD");     //潮流排序
            dic.Add("12281", "GDTRA_INTERFACEMAP_HD");      //潮流排序
            dic.Add("12282", "GDTRA_LF_HB");        //潮流排序
            dic.Add("12283", "GDTRA_BUSLF_HB");     //潮流排序
            dic.Add("12284", "GDTRA_TIELINESCHEDULE_HB");       //潮流排序
            dic.Add("12285", "GDTRA_OSSCHEDULE_HB");        //潮流排序
            dic.Add("12286", "GDTRA_PRESCHEDULE_HB");       //潮流排序
            dic.Add("12287", "GDTRA_INTERFACE_HB");     //潮流排序
            dic.Add("12288", "GDTRA_INTERFACEMAP_HB");      //潮流排序
            dic.Add("12289", "GDTRA_LF_HZ");        //潮流排序
            dic.Add("12290", "GDTRA_BUSLF_HZ");     //潮流排序
            dic.Add("12291", "GDTRA_TIELINESCHEDULE_HZ");       //潮流排序
            dic.Add("12292", "GDTRA_OSSCHEDULE_HZ");        //潮流排序
            dic.Add("12293", "GDTRA_PRESCHEDULE_HZ");       //潮流排序
            dic.Add("12294", "GDTRA_INTERFACE_HZ");     //潮流排序
            dic.Add("12295", "GDTRA_INTERFACEMAP_HZ");      //潮流排序
            // The GLBSEC_ codes 12300 to 12305 have CASSEC_ twins at 12800 to 12803 for the first
            // four only. After them the keys are scattered: 12318, 12319, 12321 to 12323, 12325 to
            // 12327, 12330 and 12348.
            dic.Add("12300", "GLBSEC_SSCANSTAT");       //安全稳定限制下发计划表
            dic.Add("12301", "GLBSEC_SSCANDETAIL");     //安全稳定限制下发计划表
            dic.Add("12302", "GLBSEC_DSCANSTAT");       //安全稳定限制下发计划表
            dic.Add("12303", "GLBSEC_DSCANDETAIL");     //安全稳定限制下发计划表
            dic.Add("12304", "GLBSEC_DEVNORMAL_SCHEMA");        //发电侧安全检查方案
            dic.Add("12305", "GLBSEC_DEVNORMAL_DETAIL");        //发电侧安全检查方案
            dic.Add("12318", "GDTRA_TRADE_PROGRESS");       //交易进度表
            dic.Add("12319", "GDTRA_TRADE_INFO");       //交易出清数据
            dic.Add("12321", "SCH_BALANCE_DATA_DISP");     //平衡数据展示结果表
            dic.Add("12322", "GLBCHK_FDNL_STATIS_INFO");        //发电安全分析统计结果表
            dic.Add("12323", "GLBCHK_FDNL_STATIS_DETAIL");      //发电安全分析统计结果明细表
            dic.Add("12325", "PLAN_TIELINE_PLAN_PARAM");        //联络线计划参数
            dic.Add("12326", "PLAN_TIELINE_PLAN_INFO");     //联络线计划安排信息
            dic.Add("12327", "PLAN_TIELINE_PLAN_CONF");     //联络线计划配置信息
            dic.Add("12330", "PLAN_UNIT_QUANTITY_CAPACITY");        //协议电量置换容量信息
            dic.Add("12348", "PLAN_TIELINE_DAY_PLAN");      //按日联络线计划安排
            // CASTRA_AUXBIDITEM is keyed 12469, below the 12500 start of the other CAS names. A
            // range scan from 12500 would miss it even though its name shares the CASTRA_ prefix.
            dic.Add("12469", "CASTRA_AUXBIDITEM");      //清空时段表new
            // The CASECO_ and CASTRA_ names from 12500 to 12509 are the GLBECO_/GLBTRA_ names from
            // 12000 to 12009 moved up by 500 with the prefix changed. For example, GLBECO_GROUP is
            // 12000 and CASECO_GROUP is 12500, and GLBTRA_TIELINE is 12009 and CASTRA_TIELINE is
            // 12509.
            dic.Add("12500", "CASECO_GROUP");       //极端场景加载日计划电厂组电厂定义
            dic.Add("12501", "CASECO_PARTICIPANT");     //极端场景加载日计划参与者定义
            dic.Add("12502", "CASECO_PHYUNIT");     //极端场景加载日计划机组定义
            dic.Add("12503", "CASECO_LOAD");        //极端场景加载日计划负荷配置表
            dic.Add("12504", "CASECO_BIDUNIT");     //极端场景加载日计划竞价单元表
            dic.Add("12505", "CASECO_GNGROUP");     //极端场景加载日计划机组组定义表
            dic.Add("12506", "CASECO_COSTCURVE");       //极端场景加载日计划机组费用饿成本曲线表
            dic.Add("12507", "CASECO_BIDUNITMAP");      //极端场景加载日计划竞价单元映射表
            dic.Add("12508", "CASECO_GNGROUPMAP");      //极端场景加载日计划机组组映射表
            dic.Add("12509", "CASTRA_TIELINE");     //极端场景加载日计划联络线关系表
            dic.Add("12515", "CASECO_POS_VALUE");       //电力交易-机情分析-电厂定义
            dic.Add("12516", "CASECO_POS_RATIO");       //电力交易-机情分析-电厂定义
            dic.Add("12517", "CASECO_CC_DEFINE");       //电力交易-机情分析-转移分析
            dic.Add("12518", "CASECO_CC_MOVE_DEFINE");       //电力交易-机情分析-转移分析
            dic.Add("12522", "CASECO_ACTUAL_MODIFY");       //实际成交修正表
            dic.Add("12523", "CASCHK_RULE_DEF");        //发电安全校核方式表
            dic.Add("12525", "CASCHK_LOG_INFO");        //发电安全校核日志
            dic.Add("12526", "CASCHK_LOG_DETAIL_INFO");     //发电安全校核日志
            dic.Add("12527", "CASCHK_PROCESS_LOG");     //发电安全校核日志
            dic.Add("12528", "CASCHK_SUMMARY_INFO");        //发电安全校核日志
            dic.Add("12539", "CAS_PRD_CONFIG");     //潮流下发配置表
            dic.Add("12570", "CASTRA_MONITORELEMENT");      //极端场景加载日计划监视元件关系表
            dic.Add("12571", "CASTRA_INTERFACE");       //极端场景加载日计划日前机组日内负荷偏差比率
            dic.Add("12572", "CASTRA_INTERFACEMAP");        //极端场景加载日计划日前机组日内负荷偏差比率
            dic.Add("12573", "CASTRA_DSCANFAULT");      //极端场景加载日计划日前机组日内负荷偏差比率
            dic.Add("12574", "CASTRA_DSCANFAULTDETAIL");        //极端场景加载日计划日前日内加载
            dic.Add("12575", "CASTRA_SSCANFAULT");      //极端场景加载日计划日前日内加载
            dic.Add("12576", "CASTRA_SSCANFAULTDETAIL");        //极端场景加载日计划日前日内加载
            dic.Add("12577", "CASSEC_REGION_DEFINE");        //省内计划
            dic.Add("12578", "CASSEC_REGION_DETAIL");        //省内计划
            dic.Add("12579", "CASSEC_REGION_GNMAP");        //省内计划
            dic.Add("12580", "CASSEC_REGION_LIMIT");        //省内计划
            // The plus-500 mirror of the 12100 block is incomplete. 12602, 12603, 12607 and
            // several others are not added, even though their GLBTRA_ counterparts exist. Code
            // that converts a GLBTRA_ key to a CASTRA_ key by adding 500 must check the result
            // with TryGetValue.
            dic.Add("12600", "CASTRA_LF");      //潮流排序
            dic.Add("12601", "CASTRA_BUSLF");       //潮流排序
            dic.Add("12604", "CASTRA_TIELINESCHEDULE");     //联络线计划
            dic.Add("12605", "CASTRA_TLSCHEDULEDETAIL");        //联络线计划(详细)
            dic.Add("12606", "CASTRA_OSSCHEDULE");      //极端场景加载日计划离线联络线安排
            dic.Add("12608", "CASTRA_OPERATIONSCHEDULE");       //极端场景加载日计划机组开关停机状态安排
            dic.Add("12609", "CASTRA_FIXEDSCHEDULE");       //极端场景加载日计划定出力安排
            dic.Add("12610", "CASTRA_DERATE");      //极端场景加载日计划机组降出力安排
            dic.Add("12611", "CASTRA_FIXEDRSV");        //极端场景加载日计划定出力券市场辅助服务
            dic.Add("12612", "CASTRA_FIXEDPLANTSCHEDULE");      //极端场景加载日计划厂级定出力
            dic.Add("12613", "CASTRA_GNGROUPMWCONT");       //极端场景加载日计划机组组出力
            dic.Add("12614", "CASTRA_GNGROUPGNNUM");      //极端场景加载日计划机组组机组开机台数
            dic.Add("12615", "CASTRA_GNGROUPENGCONT");      //极端场景加载日计划机组组能耗
            dic.Add("12616", "CASTRA_GNGROUPPOLUTIONCONT");     //极端场景加载日计划机组组污染
            dic.Add("12617", "CASTRA_GNENGCONT");       //极端场景加载日计划机组组能耗
            dic.Add("12618", "CASTRA_GNPOLUTIONCONT");      //极端场景加载日计划机组污染
            dic.Add("12619", "CASTRA_PARTICIPANTENGCONT");      //极端场景加载日计划电厂组能耗
            dic.Add("12620", "CASTRA_PARTPOLUTIONCONT");        //极端场景加载日计划电厂组污染
            dic.Add("12621", "CASTRA_INITMW");      //极端场景加载日计划机组日前初始出力
            dic.Add("12622", "CASTRA_OPERATION_RESTORE");       //极端场景加载日计划机组开停机情况恢复计划
            // Codes 12623 and 12624 sit in the CAS range but hold names that start with GLBTRA_. A
            // filter on "CASTRA_" skips them and a filter on "GLBTRA_" includes them. Their keys
            // minus 500 (12123 and 12124) hold unrelated GLBTRA_ names.
            dic.Add("12623", "GLBTRA_GNRUN");       //极端场景加载日计划机组可开机判断
            dic.Add("12624", "GLBTRA_GNGAS");       //极端场景加载日计划机组气耗校核
            dic.Add("12628", "CASTRA_GNSCHEDULE");      //极端场景加载日计划机组组日内计划
            dic.Add("12632", "CASTRA_UNITSCHEDULE");        //极端场景加载日计划机组出力安排
            dic.Add("12633", "CASTRA_DVSCHEDULE");      //极端场景加载日计划调剂厂站出力安排
            dic.Add("12638", "CASTRA_ML_LF");       //极端场景加载日计划日前负荷与月负荷曲线
            dic.Add("12639", "CASTRA_UNITDAY_ENERGY");      //极端场景加载日计划机组日电量计划值及机组月完成值
            dic.Add("12640", "CASTRA_PARTIDAY_ENERGY");     //极端场景加载日计划电厂日电量计划值及电厂月完成值
            dic.Add("12641", "CASTRA_UNITMONTH_ENERGY");        //极端场景加载日计划机组月电量完成值
            dic.Add("12642", "CASTRA_PARTIMONTH_ENERGY");       //极端场景加载日计划电厂月电量完成值
            dic.Add("12643", "CASTRA_RESERVE_INFO");        //极端场景加载日计划备用信息
            dic.Add("12644", "CASTRA_MONTH_FIXED_ENERGY");      //调差电量
            dic.Add("12645", "CASTRA_MONTH_TIELINE_ENERGY");        //外送计划电量
            // Codes 12646 to 12648 add more CASTRA_ bid names. With CASTRA_AUXBIDITEM at 12469,
            // this group is split across two separate key ranges.
            dic.Add("12646", "CASTRA_ENGBIDINFO");      //清空时段表
            dic.Add("12647", "CASTRA_ENGBIDITEM");      //清空时段表new
            dic.Add("12648", "CASTRA_AUXBIDINFO");        //清空时段表
            dic.Add("12650", "CASTRA_HALT_INFO");       //停机信息
            dic.Add("12655", "CASTRA_INTRFCLIMIT");     //断面输送限额月度数据
            dic.Add("12682", "CASTRA_UNIT_NEWENERGY_FORECAST");     //新能源机组超短期功率预测(单机)-广西
            dic.Add("12697", "CASTRA_GENERAL_TIELINE");     //极端场景加载日计划大直流
            // Codes 12700 to 12708 skip 12702. The last entry, CASTRA_TIMEPOINT, is the only one
            // in this run without a GLBTRA_ twin 500 lower.
            dic.Add("12700", "CASTRA_SCHEDULE");
            dic.Add("12701", "CASTRA_DEVICES");
            dic.Add("12703", "CASTRA_LF_DISPARA");
            dic.Add("12704", "CASTRA_LNWD_GN");
            dic.Add("12705", "CASTRA_LN_WD");
            dic.Add("12706", "CASTRA_WD_INFO");
            dic.Add("12707", "CASTRA_LOAD_AMPLE");
            dic.Add("12708", "CASTRA_TIMEPOINT");
            dic.Add("12750", "CASTRA_PLANTENERGYPLAN");     //电厂能量计划
            dic.Add("12751", "CASTRA_PLANTENERGYFINISHED");     //电厂能量计划完成结果
            dic.Add("12752", "CASTRA_MONTH_OUTAGE");        //机组停运计划
            dic.Add("12753", "CASTRA_MONTH_OPERATION");     //机组试运计划
            dic.Add("12754", "CASTRA_UNIT_RUN_STAT");       //机组运行统计表
            dic.Add("12755", "CASTRA_PARTI_RUN_STAT");       //电厂运行统计表
            dic.Add("12756", "CASTRA_GROUP_RUN_STAT");       //机组组运行统计表
            dic.Add("12757", "CASTRA_DV_RUN_STAT");       //调剂电厂运行统计表
            dic.Add("12758", "CASTRA_STAT");       //各状态（机组检修、有功限制、计划停运）
            dic.Add("12759", "CASTRA_SYSSCHEDULE");       //时点计划
            dic.Add("12761", "CASTRA_DEVICE_STATUS");       //设备状态事前预判告警信息
            // CASSEC_ entries 12800 to 12803 mirror 12300 to 12303. They are followed by SCS_
            // names from 12807 to 12828, with several codes skipped. CASECO_SCS_DIS_PARA_LOB at
            // 12817 and the CASSEC_ names at 12818 and 12819 are mixed into that SCS_ run.
            dic.Add("12800", "CASSEC_SSCANSTAT");       //安全稳定限制下发计划表
            dic.Add("12801", "CASSEC_SSCANDETAIL");     //安全稳定限制下发计划表
            dic.Add("12802", "CASSEC_DSCANSTAT");       //安全稳定限制下发计划表
            dic.Add("12803", "CASSEC_DSCANDETAIL");     //安全稳定限制下发计划表
            dic.Add("12807", "CASSEC_TASKDISPATCH");
            dic.Add("12808", "SCS_RES_SUM");        //基于含时序信号和潮流下发的安全裕度分析
            dic.Add("12809", "SCS_RES_TIME");       //供频率稳定和安全稳定综合分析模块-安稳越限信息任务执行时间表
            dic.Add("12810", "SCS_RES_FLT");        //基于含时序信号和潮流下发的安全裕度分析
            dic.Add("12811", "SCS_RES_DEV");
            dic.Add("12812", "SCS_DIS_PARA");       //频率稳定和安全稳定综合计算下发参数
            dic.Add("12813", "SCS_RES_DETAIL");     //供频率稳定和安全稳定综合分析模块-安稳越限信息明细表
            dic.Add("12814", "SCS_GNFAIL_DETAIL");      //基于含时序信号和潮流下发的安全裕度分析
            dic.Add("12815", "SCS_REVISE_RES");     //动态安全裕度-修正策略匹配结果
            dic.Add("12816", "SCS_CHECK_INFO");     //发电安全校核主表
            dic.Add("12817", "CASECO_SCS_DIS_PARA_LOB");        //极端场景频率稳定和安全稳定综合计算下发参数
            dic.Add("12818", "CASSEC_DEVFLOW");     //极端场景加载日计划日前负荷偏差比率
            dic.Add("12819", "CASSEC_SCUC_CONSTRAINT");     //极端场景SCUC数学可行约束
            dic.Add("12820", "SCS_RES_DEV_TIME");       //基于含时序信号和潮流下发的安全裕度分析
            dic.Add("12821", "SCS_RES_FLT_TIME");
            dic.Add("12826", "SCS_CHECK_DETAIL");       //发电安全校核详细信息表
            dic.Add("12827", "SCS_DEV_CUTLN_SENS");
            dic.Add("12828", "SCS_DEV_UN_SENS");
            // Code 12998 stands alone before the 13200 block.
            dic.Add("12998", "SCS_PLANDATA_STATUS");
            // Every code from 13200 through 13219 is present, all with ROC_ names. This range can
            // be read with the indexer in a simple loop.
            dic.Add("13200", "ROC_CHECK_MARK");
            dic.Add("13201", "ROC_OL_CHECK_RESULTINFO");
            dic.Add("13202", "ROC_OLWN_CHECK_RESULTINFO");
            dic.Add("13203", "ROC_OFF_CHECK_RESULTINFO");
            dic.Add("13204", "ROC_OFFWN_CHECK_RESULTINFO");
            dic.Add("13205", "ROC_COUNT_PERCENT_INFO");
            dic.Add("13206", "ROC_MAX_WARNINGLEVEL_INFO");
            dic.Add("13207", "ROC_OLCHK_CURVE_INFO");
            dic.Add("13208", "ROC_OLWN_CURVE_INFO");
            dic.Add("13209", "ROC_OFFCHK_CURVE_INFO");
            dic.Add("13210", "ROC_OFFWN_CURVE_INFO");
            dic.Add("13211", "ROC_OL_CHECK_SHORT");
            dic.Add("13212", "ROC_OLWN_CHECK_SHORT");
            dic.Add("13213", "ROC_OFF_CHECK_SHORT");
            dic.Add("13214", "ROC_OFFWN_CHECK_SHORT");
            dic.Add("13215", "ROC_CURVEVIEW");
            dic.Add("13216", "ROC_MAX_WARNINGLEVEL_M");
            dic.Add("13217", "ROC_COUNT_PERCENT_M");
            dic.Add("13218", "ROC_CURVE_DP");
            dic.Add("13219", "ROC_PROCESS_DP");
            // The SCMS_SCS* names fill 13901 to 13904. After a gap, the last two entries are at
            // 13910 and 13911. SCMS_SC_IED_EVENT_WARN at 1970 shares the SCMS_ prefix but lies far
            // outside this range.
            dic.Add("13901", "SCMS_SCSSYS");
            dic.Add("13902", "SCMS_SCSFAC");
            dic.Add("13903", "SCMS_SCSDEV");
            dic.Add("13904", "SCMS_SCSPLATE");
            dic.Add("13910", "SCMS_SCSOPMODE");
            // This is the final Add. When it returns, InitTableConfig and then the constructor
            // return, and dic holds every pair listed in this method. Any later change comes only
            // from callers writing to the public field.
            dic.Add("13911", "SCMS_DUTYDECI");

        }





    }
}
