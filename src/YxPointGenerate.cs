/*
 * Assigns Yx point numbers for a station and writes them through one batch of SQL updates. Each
 * entry gets a Yx point (one number, or two for double-bit entries) and an EndYx point, plus a
 * main Yx point when the station's voltage id is "12" or "19". Generate reads every Yx entry of
 * the station and sorts it with YxCompare or YxCompareNew. It keeps running counters that start
 * from configured values, with a separate device range for devices whose IfLocation is not "1".
 * if2Point asks the database, per object, whether the double-bit statement applies. IfResetPoint
 * chooses between renumbering everything ("1") and numbering only entries without a Yx point
 * ("0").
 */
using Linger.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace renvoZa
{
    /// <summary>
    /// 遥信信号点序生成
    /// </summary>
    public class YxPointGenerate : PointGenerate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strStaId">站点ID</param>
        public YxPointGenerate(string strStaId)
            : base(strStaId)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strStaId">站点ID</param>
        /// <param name="strItemId">点表ID</param>
        public YxPointGenerate(string strStaId, string strItemId)
            : base(strStaId, strItemId)
        {

        }
        /// <summary>
        /// 判断是否生成遥信分组
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="strXmlFile"></param>
        /// <param name="strNode"></param>
        /// <param name="strParams"></param>
        /// <returns></returns>
        private bool if2Point(DbConnect dc, string strXmlFile, string strNode, params object[] strParams)
        {
            // Runs the named query from the given XML file with the parameters and reads a single
            // value. A result that converts to "" or "0" means false; anything else means true.
            // Example: a value of "2" selects the double-bit statement.
            string strValue = CommonOpe.ToStr(DbAssist.GetSingleEx(dc, strXmlFile, strNode, strParams), "");
            if (strValue.Equals("") || strValue.Equals("0"))
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 遥信点序生成
        /// </summary>
        public void Generate()
        {
            // The double-bit checks go through DbConnect.ConnMain, and every statement is built
            // and run on the ConnMain adapter.
            DbConnect dbConnect = DbConnect.ConnMain;
            DBAdapte.DBAdapter dbapter = YshGrid.GetCurrDBManager().GetDBAdapter("ConnMain");

            //1.得到所有遥信:sta即为站的遥信,space即为间隔的遥信,dev即为间隔内设备的遥信
            string allYxSignalWithSQL = DBAdapte.DBHelper.Format(dbapter, Class1.GetXmlObj("SignalSql.xml").GetNodeValue("GetYXAllSigByMain"), staid, "");   //所有遥信信号
            // An empty YxPoint, YxPoint2, EndyxPoint or MainyxPoint on an entry is what the code
            // below treats as having no number yet.
            List<YxSignal> listYX = TableControl.GetSignal<YxSignal>(allYxSignalWithSQL);//基础列表
            //根据配置排序
            int nSortType = PointGenerate.ToInt(CommonOpe.GetConfig("SortType"), 0);
            // compare is built even when SortType is 1 and YxCompareNew does the sorting, because
            // its GetNullPoints supplies the gap inserted between device bays in both modes. Any
            // SortType other than 1 sorts with compare itself.
            YxCompare compare = new YxCompare(staid, true);//新建比较器
            if (nSortType == 1)
            {
                var compareNew = new YxCompareNew(staid, true);
                listYX.Sort(compareNew);//排序
            }
            else
            {
                listYX.Sort(compare);//排序
            }

            //Dictionary中间变量
            Dictionary<string, int> dicIntervalStart = new Dictionary<string, int>();
            // Bay id of the last non-located device entry processed. A change from this value
            // triggers the gap from GetNullPoints, and in append mode it is not reset between the
            // assignment pass and the audit pass.
            string strOriSpaceId = "";
            int startYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartYxPoint"), 0);
            // Yx, EndYx and main Yx numbers each have their own counter and configured start, so
            // one entry can get three unrelated numbers.
            int startEndYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartEndYxPoint"), 0);
            int startMainYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("StartMainYxPoint"), 0);
            //基础list            
            List<string> listNonDevYx = new List<string>();

            //1)站
            //a.inst_info表
            string strInstInfoTableStationYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationYxYXDH");//更新遥信
            //b.rtu_base_info表
            string strRtuBaseInfoTableStationYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationEndyxPoint");//更新光字牌
            //c.rtu_main_yx_t表
            string strRtuMainYxTstationPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationMainyxPoint");//更新主遥信         
            string strRtuMainYx2TstationPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateStationMainyx2Point");//更新双点主遥信
            // This is a node name, not SQL: if2Point looks it up in InsertSignalSql.xml to ask
            // whether a station object uses the double-bit statement. The bay and device names
            // below work the same way.
            string strRtuMainYx2TstationIfPointSQL = "ifstrStationSignalSQL2Point";//是否是双点主遥信
            //2)间隔
            //a.inst_info表
            string strInstInfoTableSpaceYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceYxYXDH");
            //b.rtu_base_info表
            string strRtuBaseInfoTableSpaceYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceEndyxPoint");
            //c.rtu_main_yx_t表
            string strRtuMainYxTspacePointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceMainyxPoint");//更新主遥信
            string strRtuMainYx2TspacePointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateSpaceMainyx2Point");//更新双点主遥信
            string strRtuMainYx2TspaceIfPointSQL = "ifstrSpaceSignalSQL2Point";//是否是双点主遥信
            //3)设备
            //a.inst_info表
            string strInstInfoTableDeviceYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateDeviceMainYxYXDH");
            //b.rtu_base_info表
            string strRtuBaseInfoTableDeviceYxPointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateDeviceEndyxPoint");

            //c.rtu_main_yx_t表
            string strRtuMainYxTdevicePointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateDeviceMainyxPoint");//更新主遥信            
            string strRtuMainYx2TdevicePointSQL = Class1.GetXmlObj("InsertSignalSql.xml").GetNodeValue("UpdateDeviceMainyx2Point");//更新双点主遥信
            string strRtuMainYx2TdeviceIfPointSQL = "ifstrDeviceSignalSQL2Point";//是否是双点主遥信
            // Starts for devices whose IfLocation is not "1". In reset mode they are a floor the
            // shared counters are raised to; in append mode they seed separate device counters.
            int startDeviceYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("DeviceSignalStart"), 0);
            int startDeviceEndYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("DeviceEndSignalStart"), 0);
            int startDeviceMainYxPoint = PointGenerate.ToInt(CommonOpe.GetConfig("DeviceMainSignalStart"), 0);
            // Object ids of device entries already handled. A later device entry with the same id
            // and no Yx point is skipped, so such repeats of a device are numbered once.
            List<string> listNonPoint = new List<string>();
            // Main Yx numbers are handled only when this id is "12" or "19"; any other value skips
            // them in both modes.
            string strVoltageId = CommonOpe.ToStr(DbAssist.GetSingle("GetHeightVolIDBySta", staid), "");
            #region 设置测试数据的是早点号和始末主遥信点号
            string[] objID = new string[] { "", "", "", "" };
            // Audit entries that drive main Yx numbering: all of it in reset mode, and the top-up
            // pass in append mode.
            List<YXAuditInfo> listMainAudit = YxOper.GetYxAuditInfo(staid, "SdzdhAuditDot", itemId, objID, "0", "test");
            #endregion
            string ifResetPoint = CommonOpe.GetConfig("Config", "IfResetPoint");//获取是否重置指配表点号的标志位        
            // Reset mode ignores every existing number and walks the sorted list with the shared
            // counters. After each entry the Yx and EndYx counters both advance by one, so a
            // single-bit entry at 10 leaves the next entry at 11.
            if (ifResetPoint == "1")//生成指配表
            {
                foreach (YxSignal yxSig in listYX)
                {
                    //遥信点赋值--begin
                    switch (yxSig.GetObjectType())
                    {
                        case "sta":
                            // A double-bit station entry is written with two consecutive numbers.
                            // The extra increment here, together with the one after the switch,
                            // consumes both. Example: start 10 gives points 10 and 11 and puts the
                            // next entry at 12, while the EndYx counter moves by only one.
                            if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TstationIfPointSQL, yxSig.GetObjectID()))
                            {
                                listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TstationPointSQL, yxSig.GetObjectID(), startYxPoint, startYxPoint + 1));//更新双bit
                                startYxPoint++;
                            }
                            else
                                listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableStationYxPointSQL, yxSig.GetObjectID(), startYxPoint));//更新遥信                                                        
                            listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYxPointSQL, yxSig.GetObjectID(), startEndYxPoint));//更新光字牌                         
                            break;
                        // Bay entries follow the station rules with bay statements and the same
                        // counters, so station and bay numbers interleave in sorted order.
                        case "space":
                            if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TspaceIfPointSQL, yxSig.GetObjectID()))
                            {
                                listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TspacePointSQL, yxSig.GetObjectID(), startYxPoint, startYxPoint + 1));//更新双bit
                                startYxPoint++;
                            }
                            else
                                listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableSpaceYxPointSQL, yxSig.GetObjectID(), startYxPoint));//更新遥信                                             
                            listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYxPointSQL, yxSig.GetObjectID(), startEndYxPoint));//更新光字牌    
                            break;
                        case "dev":
                            // The continue also skips the increments at the end of the loop, so a
                            // skipped repeat consumes no numbers. An entry that has a Yx point is
                            // never skipped here.
                            if (yxSig.YxPoint == "" && listNonPoint.Contains(yxSig.GetObjectID()))
                                continue;
                            else
                            {
                                listNonPoint.Add(yxSig.GetObjectID());
                                // Located devices (IfLocation "1") are numbered exactly like
                                // stations and bays, from the shared counters.
                                if (yxSig.IfLocation == "1")
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), startEndYxPoint));//更新光字牌 
                                    if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TdeviceIfPointSQL, yxSig.GetObjectID()))
                                    {
                                        listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TdevicePointSQL, yxSig.GetObjectID(), startYxPoint, startYxPoint + 1));//更新双bit
                                        startYxPoint++;
                                    }
                                    else
                                        listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), startYxPoint));//更新遥信
                                }
                                else
                                {
                                    //有设备在点表最前 空两个点
                                    //设备之间点号连续
                                    if (startYxPoint < startDeviceYxPoint)
                                        startYxPoint = startDeviceYxPoint;
                                    // Both counters are only ever raised to the device starts,
                                    // never lowered. Once a non-located device is reached, every
                                    // later entry of any type continues from the device range.
                                    // Example: Yx counter 12 with DeviceSignalStart 200 jumps to
                                    // 200.
                                    if (startEndYxPoint < startDeviceEndYxPoint)
                                        startEndYxPoint = startDeviceEndYxPoint;
                                    // The first non-located device seen starts a bay count without
                                    // any gap.
                                    if (string.IsNullOrEmpty(strOriSpaceId))
                                    {
                                        dicIntervalStart[yxSig.SpaceID] = 1;
                                    }
                                    else
                                    {
                                        if (strOriSpaceId == yxSig.SpaceID)
                                        {
                                            dicIntervalStart[yxSig.SpaceID]++;
                                        }
                                        else
                                        {
                                            // On a bay change the Yx counter advances by what
                                            // GetNullPoints returns for the bay just left; the
                                            // EndYx counter is not shifted. Example: counter 205
                                            // and a return of 3 put the next device at 208.
                                            int yxAdd = compare.GetNullPoints(strOriSpaceId);
                                            startYxPoint = startYxPoint + yxAdd;
                                            dicIntervalStart[yxSig.SpaceID] = 1;
                                        }
                                    }
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), startEndYxPoint));//更新光字牌       
                                    if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TdeviceIfPointSQL, yxSig.GetObjectID()))
                                    {
                                        listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TdevicePointSQL, yxSig.GetObjectID(), startYxPoint, startYxPoint + 1));//更新双bit
                                        startYxPoint++;
                                    }
                                    else
                                        listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), startYxPoint));//更新遥信     
                                    // Recorded after the statements, so the next non-located
                                    // device compares against this entry's bay.
                                    strOriSpaceId = yxSig.SpaceID;
                                }
                            }
                            break;
                    }
                    //遥信点赋值--end
                    startYxPoint++;
                    startEndYxPoint++;
                }
                // Main Yx numbers are given in a separate pass over the audit list, after all Yx
                // numbers, and only for the two voltage ids.
                if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                {
                    foreach (YXAuditInfo pointMainY in listMainAudit)
                    {
                        // Each audit entry consumes one main number, even when its type matches no
                        // case. Non-located devices first raise the counter to
                        // DeviceMainSignalStart, so later entries continue from there.
                        switch (pointMainY.GetObjectType())
                        {
                            case "sta":
                                listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTstationPointSQL, pointMainY.GetObjectID(), startMainYxPoint));
                                break;
                            case "space":
                                listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTspacePointSQL, pointMainY.GetObjectID(), startMainYxPoint));
                                break;
                            case "dev":
                                if (pointMainY.IfLocation == "1")
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, pointMainY.GetObjectID(), startMainYxPoint));
                                }
                                else
                                {
                                    if (startMainYxPoint < startDeviceMainYxPoint)
                                    {
                                        startMainYxPoint = startDeviceMainYxPoint;
                                    }
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, pointMainY.GetObjectID(), startMainYxPoint));
                                }
                                break;
                        }
                        startMainYxPoint++;
                    }
                }
            }
            else if (ifResetPoint == "0")//不覆盖原有点表
            {
                // Append mode: each counter starts at its configured start and is raised past the
                // highest existing point number found in its category. Status points are only ever
                // written to signals that have none.
                int nYxStart = startYxPoint;
                int nEndYxStart = startEndYxPoint;
                int nMainStart = startMainYxPoint;
                int nDevStart = startDeviceYxPoint;
                int nDevEndStart = startDeviceEndYxPoint;
                int nDevMainStart = startDeviceMainYxPoint;
                // Each flag counts how often its counter was raised by an existing number; a flag
                // of 0 means that counter still holds its configured start.
                int nYxFlag = 0, nEndFlag = 0, nMainFlag = 0, nDevFlag = 0, nDevEndFlag = 0, nDevMainFlag = 0;
                // The scan reads existing numbers before any assignment, so new numbers clear the
                // highest value anywhere in the list. Stations, bays and located devices share
                // nYxStart and nEndYxStart; other devices move only the device counters.
                foreach (YxSignal yxSig in listYX)
                {
                    switch (yxSig.GetObjectType())
                    {
                        case "sta":
                        case "space":
                            if (yxSig.YxPoint != "")
                            {
                                // The test reads YxPoint while the new value uses YxPoint2 when
                                // present. Example: YxPoint 20 with YxPoint2 21 sets the counter
                                // to 22; a single-bit 20 sets it to 21. A non-numeric value makes
                                // Convert.ToInt32 throw, and nothing is executed.
                                if (nYxStart <= System.Convert.ToInt32(yxSig.YxPoint))
                                {
                                    // The counter moves one past the highest existing number (the
                                    // second point of a double-bit signal).
                                    nYxStart = System.Convert.ToInt32(yxSig.YxPoint2 != "" ? yxSig.YxPoint2 : yxSig.YxPoint) + 1;
                                    nYxFlag++;
                                }
                            }
                            // EndYx numbers are tracked independently of Yx numbers, so an entry
                            // may raise one counter and not the other.
                            if (yxSig.EndyxPoint != "")
                            {
                                if (nEndYxStart <= System.Convert.ToInt32(yxSig.EndyxPoint))
                                {
                                    nEndYxStart = System.Convert.ToInt32(yxSig.EndyxPoint) + 1;
                                    nEndFlag++;
                                }
                            }
                            break;
                        case "dev":
                            // Located devices feed the shared counters, as stations and bays do.
                            if (yxSig.IfLocation == "1")
                            {
                                if (yxSig.YxPoint != "")
                                {
                                    if (nYxStart <= System.Convert.ToInt32(yxSig.YxPoint))
                                    {
                                        nYxStart = System.Convert.ToInt32(yxSig.YxPoint2 != "" ? yxSig.YxPoint2 : yxSig.YxPoint) + 1;
                                        nYxFlag++;
                                    }
                                }
                                if (yxSig.EndyxPoint != "")
                                {
                                    if (nEndYxStart <= System.Convert.ToInt32(yxSig.EndyxPoint))
                                    {
                                        nEndYxStart = System.Convert.ToInt32(yxSig.EndyxPoint) + 1;
                                        nEndFlag++;
                                    }
                                }
                            }
                            else
                            {
                                // Non-located devices feed only the device counters, which begin
                                // at DeviceSignalStart and DeviceEndSignalStart rather than at the
                                // station values.
                                if (yxSig.YxPoint != "")
                                {
                                    if (nDevStart <= System.Convert.ToInt32(yxSig.YxPoint))
                                    {
                                        nDevStart = System.Convert.ToInt32(yxSig.YxPoint2 != "" ? yxSig.YxPoint2 : yxSig.YxPoint) + 1;
                                        nDevFlag++;
                                    }
                                }
                                if (yxSig.EndyxPoint != "")
                                {
                                    if (nDevEndStart <= System.Convert.ToInt32(yxSig.EndyxPoint))
                                    {
                                        nDevEndStart = System.Convert.ToInt32(yxSig.EndyxPoint) + 1;
                                        nDevEndFlag++;
                                    }
                                }
                            }
                            break;
                    }
                }
                // Main numbers are scanned only for the two ids that use them; for other stations
                // nMainStart and nDevMainStart keep their configured starts.
                if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                {
                    foreach (YxSignal pointMainY in listYX)
                    {
                        switch (pointMainY.GetObjectType())
                        {
                            case "sta":
                            case "space":
                                // Example: a main start of 0 with existing main points 4 and 9
                                // leaves nMainStart at 10, since each raise moves one past the
                                // value found.
                                if (pointMainY.MainyxPoint != "")
                                {
                                    if (nMainStart <= System.Convert.ToInt32(pointMainY.MainyxPoint))
                                    {
                                        nMainStart = System.Convert.ToInt32(pointMainY.MainyxPoint) + 1;
                                        nMainFlag++;
                                    }
                                }
                                break;
                            case "dev":
                                if (pointMainY.IfLocation == "1")
                                {
                                    if (pointMainY.MainyxPoint != "")
                                    {
                                        if (nMainStart <= System.Convert.ToInt32(pointMainY.MainyxPoint))
                                        {
                                            nMainStart = System.Convert.ToInt32(pointMainY.MainyxPoint) + 1;
                                            nMainFlag++;
                                        }
                                    }
                                }
                                else
                                {
                                    if (pointMainY.MainyxPoint != "")
                                    {
                                        if (nDevMainStart <= System.Convert.ToInt32(pointMainY.MainyxPoint))
                                        {
                                            nDevMainStart = System.Convert.ToInt32(pointMainY.MainyxPoint) + 1;
                                            nDevMainFlag++;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }

                // The assignment walks the same sorted list. A new entry receives its Yx, EndYx
                // and, for the two ids, main number together, each from its own counter.
                foreach (YxSignal yxSig in listYX)
                {
                    //遥信点赋值--begin
                    switch (yxSig.GetObjectType())
                    {
                        case "sta":
                            if (yxSig.YxPoint == "")
                            {
                                #region 赋值
                                if (nYxStart == startYxPoint && nYxFlag == 0)
                                {
                                    nYxStart = startYxPoint;
                                }
                                if (nEndYxStart == startEndYxPoint && nEndFlag == 0)
                                {
                                    nEndYxStart = startEndYxPoint;
                                }
                                if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                {
                                    nMainStart = startMainYxPoint;
                                }
                                // The double-bit statement takes nYxStart and nYxStart + 1. The
                                // increment here plus the one below leaves the counter two higher,
                                // while nEndYxStart rises by one.
                                if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TstationIfPointSQL, yxSig.GetObjectID()))
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TstationPointSQL, yxSig.GetObjectID(), nYxStart, nYxStart + 1));//更新双bit
                                    nYxStart++;
                                }
                                else
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableStationYxPointSQL, yxSig.GetObjectID(), nYxStart));//更新遥信
                                }
                                listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableStationYxPointSQL, yxSig.GetObjectID(), nEndYxStart));//更新光字牌                         
                                // The main number is written in the same step only when main
                                // numbers apply; otherwise nMainStart does not move.
                                if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTstationPointSQL, yxSig.GetObjectID(), nMainStart));
                                    nMainStart++;
                                }
                                // Numbering starts one past the highest existing value. Example:
                                // existing points up to 15 put the next new signal at 16.
                                nYxStart++;
                                nEndYxStart++;
                                #endregion
                            }
                            break;
                        case "space":
                            // Bay entries draw from the same three counters as stations, so their
                            // new numbers continue one sequence in sorted order.
                            if (yxSig.YxPoint == "")
                            {
                                #region 赋值
                                if (nYxStart == startYxPoint && nYxFlag == 0)
                                {
                                    nYxStart = startYxPoint;
                                }
                                if (nEndYxStart == startEndYxPoint && nEndFlag == 0)
                                {
                                    nEndYxStart = startEndYxPoint;
                                }
                                if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                {
                                    nMainStart = startMainYxPoint;
                                }
                                if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TspaceIfPointSQL, yxSig.GetObjectID()))
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TspacePointSQL, yxSig.GetObjectID(), nYxStart, nYxStart + 1));//更新双bit
                                    nYxStart++;
                                }
                                else
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableSpaceYxPointSQL, yxSig.GetObjectID(), nYxStart));//更新遥信     
                                }
                                listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableSpaceYxPointSQL, yxSig.GetObjectID(), nEndYxStart));//更新光字牌  
                                if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                                {
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTspacePointSQL, yxSig.GetObjectID(), nMainStart));//更新主遥信               
                                    nMainStart++;
                                }
                                nYxStart++;
                                nEndYxStart++;
                                #endregion
                            }
                            break;
                        case "dev":
                            // A repeated device without a Yx point is skipped before any counter
                            // is touched. The first occurrence is recorded even when it already
                            // has a point, so its later repeats without one are skipped too.
                            if (yxSig.YxPoint == "" && listNonPoint.Contains(yxSig.GetObjectID()))
                            {
                                continue;
                            }
                            else
                            {
                                listNonPoint.Add(yxSig.GetObjectID());
                                // A located device with no Yx point is numbered from the shared
                                // counters like a station; a located device that already has one
                                // produces no statement.
                                if (yxSig.IfLocation == "1")
                                {
                                    if (yxSig.YxPoint == "")
                                    {
                                        #region 赋值
                                        if (nYxStart == startYxPoint && nYxFlag == 0)
                                        {
                                            nYxStart = startYxPoint;
                                        }
                                        if (nEndYxStart == startEndYxPoint && nEndFlag == 0)
                                        {
                                            nEndYxStart = startEndYxPoint;
                                        }
                                        if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                        {
                                            nMainStart = startMainYxPoint;
                                        }
                                        if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TdeviceIfPointSQL, yxSig.GetObjectID()))
                                        {
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TdevicePointSQL, yxSig.GetObjectID(), nYxStart, nYxStart + 1));//更新双bit
                                            nYxStart++;
                                        }
                                        else
                                            listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), nYxStart));//更新遥信
                                        listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), nEndYxStart));//更新光字牌 
                                        if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                                        {
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, yxSig.GetObjectID(), nMainStart));//更新主遥信
                                            nMainStart++;
                                        }
                                        nYxStart++;
                                        nEndYxStart++;
                                        #endregion
                                    }
                                }
                                else
                                {
                                    //有设备在点表最前 空两个点
                                    //设备之间点号连续
                                    if (string.IsNullOrEmpty(strOriSpaceId))
                                    {
                                        dicIntervalStart[yxSig.SpaceID] = 1;
                                    }
                                    else
                                    {
                                        if (strOriSpaceId == yxSig.SpaceID)
                                        {
                                            dicIntervalStart[yxSig.SpaceID]++;
                                        }
                                        else
                                        {
                                            // The bay gap is applied on every bay change,
                                            // including bays whose devices all have points, so it
                                            // shifts the device counter for later new devices.
                                            // Unlike reset mode, only nDevStart moves here.
                                            int yxAdd = compare.GetNullPoints(strOriSpaceId);
                                            nDevStart = nDevStart + yxAdd;
                                            dicIntervalStart[yxSig.SpaceID] = 1;
                                        }
                                    }
                                    if (yxSig.YxPoint == "")
                                    {
                                        #region 赋值
                                        // In this mode non-located devices draw from device
                                        // counters kept apart from stations and bays. Example:
                                        // DeviceSignalStart 200, no existing device points and no
                                        // bay gap give the first new device 200.
                                        if (nDevStart == startDeviceYxPoint && nDevFlag == 0)
                                        {
                                            nDevStart = startDeviceYxPoint;
                                        }
                                        if (nDevEndStart == startDeviceEndYxPoint && nDevEndFlag == 0)
                                        {
                                            nDevEndStart = startDeviceEndYxPoint;
                                        }
                                        if (nDevMainStart == startDeviceMainYxPoint && nDevMainFlag == 0)
                                        {
                                            nDevMainStart = startDeviceMainYxPoint;
                                        }
                                        // A double-bit device uses nDevStart and nDevStart + 1 and
                                        // leaves the counter two higher; nDevEndStart rises by
                                        // one.
                                        if (if2Point(dbConnect, "InsertSignalSql.xml", strRtuMainYx2TdeviceIfPointSQL, yxSig.GetObjectID()))
                                        {
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYx2TdevicePointSQL, yxSig.GetObjectID(), nDevStart, nDevStart + 1));//更新双bit
                                            nDevStart++;
                                        }
                                        else
                                            listNonDevYx.Add(dbapter.GetSQL(strInstInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), nDevStart));
                                        listNonDevYx.Add(dbapter.GetSQL(strRtuBaseInfoTableDeviceYxPointSQL, yxSig.GetObjectID(), nDevEndStart));//更新光字牌       
                                        // Device main numbers come from nDevMainStart, which began
                                        // at DeviceMainSignalStart or one past the highest
                                        // existing device main number.
                                        if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                                        {
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, yxSig.GetObjectID(), nDevMainStart));
                                            nDevMainStart++;
                                        }
                                        nDevStart++;
                                        nDevEndStart++;
                                        #endregion
                                    }
                                    strOriSpaceId = yxSig.SpaceID;
                                }
                            }
                            break;
                    }
                    //遥信点赋值--end
                }
                //补齐主遥信集合
                if (((strVoltageId.Equals("12")) || (strVoltageId.Equals("19"))))
                {
                    // This fills main-status points from the audit list for the entries that had a
                    // status point but no main-status point; the new ones got theirs above.
                    foreach (YXAuditInfo pointMainY in listMainAudit)
                    {
                        // Station and bay audit entries with a Yx point but no main point receive
                        // the next number from nMainStart, continuing after those handed out in
                        // the assignment pass.
                        switch (pointMainY.GetObjectType())
                        {
                            case "sta":
                                if (pointMainY.YxPoint != "" && pointMainY.MainyxPoint == "")
                                {
                                    #region 赋值
                                    if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                    {
                                        nMainStart = startMainYxPoint;
                                    }
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTstationPointSQL, pointMainY.GetObjectID(), nMainStart));//更新主遥信                               
                                    nMainStart++;
                                    #endregion
                                }
                                break;
                            case "space":
                                if (pointMainY.YxPoint != "" && pointMainY.MainyxPoint == "")
                                {
                                    #region 赋值
                                    if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                    {
                                        nMainStart = startMainYxPoint;
                                    }
                                    listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTspacePointSQL, pointMainY.GetObjectID(), nMainStart));//更新主遥信                               
                                    nMainStart++;
                                    #endregion
                                }
                                break;
                            case "dev":
                                // listNonPoint still holds every device id met in the assignment
                                // pass, so a device audit entry without a Yx point is skipped when
                                // that device was already seen. Only devices with no Yx point that
                                // were not seen yet can receive a main number here.
                                if (pointMainY.YxPoint == "" && listNonPoint.Contains(pointMainY.GetObjectID()))
                                {
                                    continue;
                                }
                                else
                                {
                                    listNonPoint.Add(pointMainY.GetObjectID());
                                    if (pointMainY.IfLocation == "1")
                                    {
                                        if (pointMainY.YxPoint == "")
                                        {
                                            #region 赋值
                                            if (nMainStart == startMainYxPoint && nMainFlag == 0)
                                            {
                                                nMainStart = startMainYxPoint;
                                            }
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, pointMainY.GetObjectID(), nMainStart));//更新主遥信      
                                            nMainStart++;
                                            #endregion
                                        }
                                    }
                                    else
                                    {
                                        //有设备在点表最前 空两个点
                                        //设备之间点号连续
                                        if (string.IsNullOrEmpty(strOriSpaceId))
                                        {
                                            dicIntervalStart[pointMainY.SpaceID] = 1;
                                        }
                                        else
                                        {
                                            if (strOriSpaceId == pointMainY.SpaceID)
                                            {
                                                dicIntervalStart[pointMainY.SpaceID]++;
                                            }
                                            else
                                            {
                                                // Bay tracking continues from the state left by the
                                                // assignment pass, since strOriSpaceId and
                                                // dicIntervalStart are not reset between passes.
                                                int yxAdd = compare.GetNullPoints(strOriSpaceId);
                                                nDevStart = nDevStart + yxAdd;
                                                dicIntervalStart[pointMainY.SpaceID] = 1;
                                            }
                                        }
                                        if (pointMainY.YxPoint == "")
                                        {
                                            #region 赋值
                                            // Non-located device main numbers continue from
                                            // nDevMainStart as the assignment pass left it.
                                            if (nDevMainStart == startDeviceMainYxPoint && nDevMainFlag == 0)
                                            {
                                                nDevMainStart = startDeviceMainYxPoint;
                                            }
                                            listNonDevYx.Add(dbapter.GetSQL(strRtuMainYxTdevicePointSQL, pointMainY.GetObjectID(), nDevMainStart));//更新主遥信
                                            nDevMainStart++;
                                            #endregion
                                        }
                                        strOriSpaceId = pointMainY.SpaceID;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Statements from every pass are executed together at the end, so an exception while
            // building them, such as a failed number conversion, runs none of them.
            if (listNonDevYx.Count > 0)
                dbapter.ExecuteHugeCommands(listNonDevYx, 200); //新的批量sql执行
        }
    }
}
