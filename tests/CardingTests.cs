/*
 * Builds a station and a line bay in carding mode, adds YX field signals to the bay and checks
 * what SpaceEdit and Class1 make of them. The areas covered are automatic relation to standard
 * signals, the station's counts and relation rows, its standard rules, moving signals onto a bay's
 * device, name similarity and flow state. Each test makes its own rows through Db. CardedBay runs
 * the bay's queued build, then a signal refresh task and the self-check, starting a new request
 * before each stage.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace renvoZa.Tests
{
    /// <summary>Carding of a station whose line bay 2211 was built in carding mode, with field signals of its own.</summary>
    public class CardingTests
    {
        /// <summary>A carded bay: devices and device standard signals, the bay's self-check standard signals.</summary>
        static string CardedBay(string sta, string num)
        {
            Web.Tester();
            // The last argument turns carding mode on; ToString gives the new bay's id for the
            // queue calls and the SQL that follows.
            string bay = SpaceEdit.InsertSpace(num, "30", sta, "12", true).ToString();
            SpaceBackEdit.Execute(new[] { bay });
            Web.Tester();
            // Queues a signal refresh for the built bay with an empty source, then the self-check
            // makes the bay's self-check standard signals.
            SpaceBackEdit.AddTask(bay, SpaceBackEdit.ExecType.eRefreshSignal, true, "");
            SpaceBackEdit.ExecuteSelfCheck(new[] { bay });
            Web.Tester();
            return bay;
        }

        static string Station()
        {
            return Db.Id("INSERT INTO station(staname, statype, vol1, line1, area) VALUES ('220kV城北变电站', '1', '12', '1', '杭州') RETURNING staid");
        }

        static string Field(string sta, string bay, string name)
        {
            // Every field signal made here gets sigtype 3, so the one inserted below with type 1
            // is the only signal of another type.
            return Db.Id("INSERT INTO sig_space(kind, staid, spaceid, name, sigtype) VALUES ('YX', '{0}', '{1}', '{2}', '3') RETURNING sigid", sta, bay, name);
        }

        [Fact]
        public void AutoRela_disposes_every_field_signal_by_special_word_card_key_rule_tail_and_similarity()
        {
            string sta = Station();
            string bay = CardedBay(sta, "2211");
            string tail = Field(sta, bay, "220kV城东线2211线路保护动作");
            string key = Field(sta, bay, "2211开关合位");
            string special = Field(sta, bay, "2211测控装置通用告警");
            string none = Field(sta, bay, "2211间隔温度越限");
            string similar = Field(sta, bay, "2211回路断线告警");
            string spare = Field(sta, bay, "备用");
            // a card key with % takes a field signal of another signal type as well
            string keyOtherType = Db.Id("INSERT INTO sig_space(kind, staid, spaceid, name, sigtype) VALUES ('YX', '{0}', '{1}', '2211开关分位', '1') RETURNING sigid", sta, bay);

            // Relates every field signal of the station in one call; the asserts then read the
            // outcome signal by signal.
            new SpaceEdit().AutoRela(sta);
            // Reads "suggestid:definition"; the left join gives "-" when a signal got no standard
            // signal, as with suggestid 4.
            string Rela(string id) => Db.Single("SELECT r.suggestid || ':' || coalesce(t.definition, '-') FROM sig_rela r LEFT JOIN sig_standard t ON t.stanid = r.stanid WHERE r.sigid = '{0}'", id);
            // Here suggestid 0 marks a match by rule tail or by similarity, 1 a match by card key,
            // and 4 no match at all.
            Assert.Equal("0:220kV2211线路保护动作", Rela(tail));
            Assert.Equal("1:2211断路器位置", Rela(key));
            Assert.Equal("4:-", Rela(special));
            Assert.Equal("4:-", Rela(none));
            Assert.Equal("0:220kV2211控制回路断线", Rela(similar));
            Assert.Equal("4:-", Rela(spare));
            Assert.Equal("1:2211断路器位置", Rela(keyOtherType));
            // Seven rows, one per field signal, so the unmatched signals get a row too.
            Assert.Equal(7, int.Parse(Db.Single("SELECT count(*) FROM sig_rela WHERE staid = '{0}'", sta)));

            // Read with the next test's numbers, the six counts are field signals, related,
            // unrelated, then standard signals, related, unrelated: 7 signals all related, 3
            // standards all used.
            Assert.Equal(new[] { 7, 7, 0, 3, 3, 0 }, SpaceEdit.GetStatistics(sta));
            var rows = SpaceEdit.GetSpaceSignalRela(sta);
            Assert.Equal(7, rows.Count);
            // Row 0 is the tail-matched signal; columns 1, 2, 3, 7, 8 and 16 hold voltage, bay
            // type, bay number, field name, standard definition and suggestid.
            Assert.Equal(new[] { "220kV", "线路间隔", "2211", "220kV城东线2211线路保护动作", "220kV2211线路保护动作", "0" },
                new[] { rows[0][1], rows[0][2], rows[0][3], rows[0][7], rows[0][8], rows[0][16] });
            Assert.Empty(SpaceEdit.GetSpaceSignalRela(""));
        }

        [Fact]
        public void GetStatistics_counts_related_and_unrelated_signals()
        {
            string sta = Station();
            string bay = CardedBay(sta, "2212");
            Field(sta, bay, "2212线路保护动作");
            Field(sta, bay, "2212其他信号");
            // Without AutoRela nothing is related: 2 of 2 signals and 3 of 3 standards stay
            // unrelated.
            Assert.Equal(new[] { 2, 0, 2, 3, 0, 3 }, SpaceEdit.GetStatistics(sta));
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, SpaceEdit.GetStatistics("999999"));
        }

        [Fact]
        public void The_standard_rules_of_a_station_are_decrypted_without_their_placeholders()
        {
            string sta = Station();
            string bay = CardedBay(sta, "2213");
            Dictionary<string, string> rules = SpaceEdit.GetStandardRuleByStaid(sta);
            // Values are compared sorted, so dictionary order does not matter; bay number and
            // voltage are absent from them.
            Assert.Equal(new[] { "线路保护动作", "控制回路断线", "断路器位置" }.OrderBy(x => x), rules.Values.OrderBy(x => x));
            string main = Db.Single("SELECT stanid FROM sig_standard WHERE staid = '{0}' AND kind = 'MAIN'", sta);
            Assert.Contains("arrStandardRule['" + main + "'] = '断路器位置';", SpaceEdit.GetStandardRuleStringByStaid(sta));
            Assert.Equal("", SpaceEdit.GetStandardRuleStringByStaid("999999"));
        }

        [Fact]
        public void UpdateSignalDeciid_assigns_signals_to_a_bays_device_or_to_the_spare_bay()
        {
            string sta = Station();
            string bay = CardedBay(sta, "2214");
            string sig = Db.Id("INSERT INTO sig_device(kind, deciid, spaceid, staid, name) VALUES ('MAIN', 0, 0, '{0}', '2214断路器位置') RETURNING sigid", sta);
            string child = Db.Id("INSERT INTO sig_device(kind, deciid, spaceid, staid, name, linkid) VALUES ('END', 0, 0, '{0}', '2214断路器合位', '{1}') RETURNING sigid", sta, sig);
            // Only the parent id is passed; the child linked to it by linkid moves with it, as the
            // next assert shows.
            SpaceEdit.UpdateSignalDeciid(new List<string> { sig }, bay, sta, "UpdateYXSignalDeciid");
            string run = SpaceEdit.GetDeciid(bay, sta);
            Assert.Equal(run + ":" + bay + "|" + run + ":" + bay, Db.Column("SELECT deciid || ':' || spaceid FROM sig_device WHERE sigid IN ('{0}', '{1}') ORDER BY sigid", sig, child));
            Assert.Equal(run, SpaceEdit.GetDeciid(bay, sta));

            // Bay "0" sends the signal to the station's spare bay; that bay's device and the
            // device's bay become the signal's.
            SpaceEdit.UpdateSignalDeciid(new List<string> { sig }, "0", sta, "UpdateYXSignalDeciid");
            string spare = SpaceEdit.GetDeciid("0", sta);
            Assert.Equal(spare + ":" + Db.Single("SELECT spaceid FROM device WHERE deciid = '{0}'", spare), Db.Single("SELECT deciid || ':' || spaceid FROM sig_device WHERE sigid = '{0}'", sig));
        }

        [Fact]
        public void GetSimilar_is_full_for_equal_names_and_synonyms_else_the_computed_share()
        {
            Assert.Equal("100%", Class1.GetSimilar("装置故障", "装置故障"));
            Assert.Equal("100%", Class1.GetSimilar("控制回路断线", "控回断线"));
            Assert.Equal("82%", Class1.GetSimilar("回路断线告警", "控制回路断线"));
            Assert.Equal("0%", Class1.GetSimilar("温度越限", "装置故障"));
        }

        [Fact]
        public void IfStationInFlow_and_IsItemFinish_answer_from_the_flow_items()
        {
            Web.Tester();
            string sta = Station(), other = Station();
            // chart-a is unfinished and chart-b finished, both in flow 223; sta_flow ties chart-a
            // to sta and chart-b to other.
            Db.Exec("INSERT INTO sys_flowitem(flowid, itemid, finished) VALUES ('223', 'chart-a', 0), ('223', 'chart-b', 1), ('224', 'chart-c', 0)");
            Db.Exec("INSERT INTO sta_flow VALUES ('chart-a', '{0}', '20260101-001'), ('chart-b', '{1}', '20260101-002')", sta, other);
            Assert.Equal(1, new SpaceEdit().IfStationInFlow(sta));
            Assert.Equal(0, new SpaceEdit().IfStationInFlow(other));
            Assert.True(Class1.IsItemFinish("223", "chart-b"));
            Assert.False(Class1.IsItemFinish("223", "chart-a"));
            // An item finished in flow 223 is not finished in flow 224, where it has no row.
            Assert.False(Class1.IsItemFinish("224", "chart-b"));
        }
    }
}
