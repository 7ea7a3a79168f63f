/*
 * Checks ConfirmControl's two calls on named nodes: GetConfirmState answers "1" when the node's
 * query finds rows for the station and "0" otherwise, and ConfirmIt runs the node and answers the
 * count of rows it wrote.
 */
using Xunit;

namespace renvoZa.Tests
{
    public class ConfirmControlTests
    {
        [Fact]
        public void GetConfirmState_tells_whether_the_node_finds_rows()
        {
            string sta = Db.Station("确认站");
            Assert.Equal("1", ConfirmControl.GetConfirmState("GetStationInfo", sta));
            Assert.Equal("0", ConfirmControl.GetConfirmState("GetStationInfo", "999999"));
        }

        [Fact]
        public void ConfirmIt_returns_the_count_of_rows_written()
        {
            string sta = Db.Station("确认删除站", 2);
            Assert.Equal("2", ConfirmControl.ConfirmIt("DelSpaceByStaId", sta));
            Assert.Equal("0", Db.Single("SELECT count(*) FROM space WHERE staid = '{0}'", sta));
            Assert.Equal("0", ConfirmControl.ConfirmIt("DelSpaceByStaId", "999999"));
        }
    }
}
