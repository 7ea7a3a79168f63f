using System.Linq.Expressions;

namespace renvoZa
{
    #region IMemberAccessor 接口

    /// <summary>
    /// 成员属性存取器接口定义
    /// </summary>
    internal interface IMemberAccessor
    {
        /// <summary>
        /// 从对象实例中获取键对应的字段或成员的值
        /// </summary>
        /// <param name="instance">对象实例</param>
        /// <param name="memberName">字段或属性的名称</param>
        object GetValue(object instance, string memberName);

        /// <summary>
        /// 将对象实例的键对应的字段或成员的值修改为新的值
        /// </summary>
        /// <param name="instance">对象实例</param>
        /// <param name="memberName">字段或属性的名称</param>
        /// <param name="newValue">字段或属性的新的值</param>
        void SetValue(object instance, string memberName, object newValue);
    }
    #endregion
}
