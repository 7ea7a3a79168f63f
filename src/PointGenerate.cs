/*
 * Keeps a station id, and optionally an item id, given at construction, and supplies a static
 * integer parser that falls back to a default when parsing fails.
 */
namespace renvoZa
{
    /// <summary>
    /// 主站侧置数成功后设置遥信量测点
    /// </summary>
    public class PointGenerate
    {
        protected string staid = string.Empty;
        /// <summary>
        /// Starts empty, so the one-argument constructor leaves it empty rather than null.
        /// </summary>
        protected string itemId = string.Empty;
        public PointGenerate(string strStaId)
        {
            staid = strStaId;
        }
        public PointGenerate(string strStaId, string strItemId)
        {
            staid = strStaId;
            itemId = strItemId;
        }

		public static int ToInt(string str, int nDefault)
        {
			int n = nDefault;
			if (int.TryParse(str, out n))
				return n;
			else
				return nDefault;
        }

    } 
}
