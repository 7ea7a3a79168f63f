/*
 * Copies one station onto another by loading strStation as a YaoXin.CStation and calling its
 * CopyTo with strToStation.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GudUsing;
using FreeGrid;

namespace renvoZa
{
    public static class CopyControl
    {
        public static void CopyStation(string strStation, string strToStation)
        {
            var cStation = new YaoXin.CStation(strStation);
            cStation.CopyTo(strToStation);
        }
    }
}
