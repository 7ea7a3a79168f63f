// Stand-in for AjaxPro's JavaScriptArray (the AJAX library the missing pages used): a JSON array of the page,
// whose items are text, nested arrays or null.
using System.Collections.Generic;

namespace AjaxPro
{
    public class JavaScriptArray : List<object>
    {
    }
}
